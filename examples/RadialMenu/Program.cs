// Example of the radial menu part: a menu with items and sub-items, shown on a page of the host
// (the device stand-in) and used with taps as a user would: the center button opens the menu, a
// tap on "Edit" opens its sub-items, the center button goes back and then closes the menu.
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.RadialMenu;

var window = HostPlatform.Start();
var menu = new SfRadialMenu { CenterButtonText = "Menu", AnimationDuration = 20 };
var edit = new SfRadialMenuItem { Text = "Edit" };
foreach (var text in new[] { "Cut", "Copy", "Paste" })
{
    edit.Items.Add(new SfRadialMenuItem { Text = text });
}

menu.Items.Add(new SfRadialMenuItem { Text = "New" });
menu.Items.Add(edit);
menu.Items.Add(new SfRadialMenuItem { Text = "Share" });
menu.Items.Add(new SfRadialMenuItem { Text = "Delete" });
foreach (var item in menu.Items)
{
    item.ItemTapped += (sender, e) => Console.WriteLine($"tapped {((SfRadialMenuItem)sender!).Text}");
}

// Each step ends when the menu's animation has run and it raises Opened, Navigated or Closed.
var stepDone = new SemaphoreSlim(0);
menu.Opened += (sender, e) => { Console.WriteLine("opened"); stepDone.Release(); };
menu.Navigated += (sender, e) => { Console.WriteLine("navigated"); stepDone.Release(); };
menu.Closed += (sender, e) => { Console.WriteLine("closed"); stepDone.Release(); };

window.Page = new ContentPage { Content = menu };
var rim = (View)menu.Children[0];
var centerButton = (View)menu.Children[1];

await Step(() => centerButton.SendTap(Point.Zero));
await Step(() => rim.SendTap(edit.Frame.Center));
await Step(() => centerButton.SendTap(Point.Zero));
await Step(() => centerButton.SendTap(Point.Zero));

// Does a step and waits for its end and a moment more, as a user does before the next tap; the
// device lays the page out meanwhile.
async Task Step(Action tap)
{
    tap();
    if (!await stepDone.WaitAsync(TimeSpan.FromSeconds(10)))
    {
        throw new TimeoutException("The menu did not finish its step.");
    }

    await Task.Delay(50);

    LayOut(menu, new Rect(0, 0, 300, 300));
    Console.WriteLine("on the rim: " + string.Join(", ", rim.GetVisualTreeDescendants().OfType<SfRadialMenuItem>().Select(item => $"{item.Text} at ({item.Frame.Center.X:0}, {item.Frame.Center.Y:0})")));
}

// Lays a view and everything in it out, as the device does.
static void LayOut(IView view, Rect frame)
{
    view.Arrange(frame);
    if (view is Layout layout)
    {
        ((ICrossPlatformLayout)layout).CrossPlatformMeasure(frame.Width, frame.Height);
        ((ICrossPlatformLayout)layout).CrossPlatformArrange(new Rect(Point.Zero, frame.Size));
        foreach (var child in layout.Children)
        {
            LayOut(child, child.Frame);
        }
    }
}
