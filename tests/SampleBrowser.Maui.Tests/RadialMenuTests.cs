/*
 * Puts a radial menu alone on a host page at 300 by 300, works it with taps and drags as a user
 * would, and runs the menu's example program to read what it prints. Show builds and lays out the
 * menu. Rim and CenterButton pick the menu's two children, and Items reads the items the rim shows
 * now, which is the sub level after a navigation. Watch records the menu's events into the shared
 * queue and clears it first. Tap waits for an opened, closed or navigated event, so taps that end
 * in none of these are sent with SendTap directly.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Reflection;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.RadialMenu;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    /// <summary>
    /// The radial menu part (no sample uses it), shown on a page of the host and used with taps
    /// and drags as a user would, and its example.
    /// </summary>
    public class RadialMenuTests
    {
        /// <summary>
        /// A concurrent queue because taps sent through Tap run on a worker thread, so handlers may
        /// enqueue off the test's thread; the asserts read it in enqueue order.
        /// </summary>
        private readonly ConcurrentQueue<string> events = new();

        [Fact]
        public void TheMenuLaysItsItemsOutOnTheRimAtTheAnglesOfItsSettings()
        {
            // Four items split the circle into quarter turns, and StartAngle 90 puts the first
            // straight below the center, since screen y grows downward and AngleOf measures
            // clockwise from the right.
            var menu = Show("A", "B", "C", "D");
            menu.StartAngle = 90;
            LayOut(menu);

            // 300 by 300: a rim of radius 150 around a center button of radius 28, the items
            // halfway across, a quarter turn apart from the start angle on.
            Assert.Equal(new[] { 90d, 180, 270, 0 }, Items(menu).Select(AngleOf));
            // Six decimal places of tolerance, because the item centers come from sines and
            // cosines and are not exact.
            Assert.All(Items(menu), item => Assert.Equal(89, Distance(item), 6));
            Assert.All(Items(menu), item => Assert.Equal(new Size(40, 40), item.Frame.Size));

            // With a custom layout only VisibleSegmentsCount items are shown, splitting the circle
            // evenly: three segments are 120 degrees apart, so from 90 the angles are 90, 210 and
            // 330, and D is left out.
            menu.LayoutType = LayoutType.Custom;
            menu.VisibleSegmentsCount = 3;
            LayOut(menu);
            Assert.Equal(new[] { "A", "B", "C" }, Items(menu).Select(item => item.Text));
            Assert.Equal(new[] { 90d, 210, 330 }, Items(menu).Select(AngleOf));
        }

        [Fact]
        public async Task TheCenterButtonOpensAndClosesTheMenuWithTheirEvents()
        {
            var menu = Show("A", "B");
            Watch(menu);

            // Each Tap waits for the matching Opened or Closed event before the next one, so the
            // four events arrive in this order.
            await Tap(CenterButton(menu));
            Assert.True(menu.IsOpen);
            await Tap(CenterButton(menu));
            Assert.False(menu.IsOpen);
            Assert.Equal(new[] { "Opening", "Opened", "Closing", "Closed" }, events);
        }

        [Fact]
        public async Task ACancelledOpeningOrClosingLeavesTheMenuAsItWas()
        {
            var menu = Show("A", "B");
            Watch(menu);
            // Watch subscribed first, so Opening is still recorded before this handler cancels it.
            menu.Opening += (sender, e) => e.Cancel = true;

            // Sent directly because a cancelled opening raises no Opened, and Tap would wait for
            // it until its timeout.
            CenterButton(menu).SendTap(Point.Zero);
            Assert.False(menu.IsOpen);
            // A tap on the rim while the menu is shut reaches no item, which is why no Tapped
            // event follows.
            Rim(menu).SendTap(Items(menu)[0].Frame.Center);
            Assert.Equal(new[] { "Opening" }, events);

            // Watch clears the shared queue, so only the second menu's events count from here.
            var menu2 = Show("A", "B");
            Watch(menu2);
            await Tap(CenterButton(menu2));
            // Subscribed after the menu is open, so only the close is cancelled; the menu stays
            // open and its items still take taps.
            menu2.Closing += (sender, e) => e.Cancel = true;
            CenterButton(menu2).SendTap(Point.Zero);
            Assert.True(menu2.IsOpen);
            Rim(menu2).SendTap(Items(menu2)[1].Frame.Center);
            Assert.Equal(new[] { "Opening", "Opened", "Closing", "Tapped B" }, events);
        }

        [Fact]
        public async Task TappingAnItemRaisesItemTappedAndItsSubItemsOpenUntilTheCenterButtonGoesBack()
        {
            var menu = Show("New", "Edit");
            // Only Edit gets sub items, so tapping New raises ItemTapped alone while tapping Edit
            // also navigates to its level.
            Items(menu)[1].Items.Add(new SfRadialMenuItem { Text = "Cut" });
            Items(menu)[1].Items.Add(new SfRadialMenuItem { Text = "Copy" });
            Watch(menu);
            await Tap(CenterButton(menu));

            // New has no sub items and starts no navigation, so Tap would wait for a Navigated
            // that never comes.
            Rim(menu).SendTap(Items(menu)[0].Frame.Center);
            await Tap(Rim(menu), Items(menu)[1].Frame.Center);
            Assert.Equal(new[] { "Cut", "Copy" }, Items(menu).Select(item => item.Text));

            // On a sub level the center button goes back instead of closing: it raises
            // CenterButtonBackTapped and then a navigation to the top level.
            await Tap(CenterButton(menu));
            Assert.Equal(new[] { "New", "Edit" }, Items(menu).Select(item => item.Text));
            Assert.Equal(new[] { "Opening", "Opened", "Tapped New", "Tapped Edit", "Navigating", "Navigated", "BackTapped", "Navigating", "Navigated" }, events);
        }

        [Fact]
        public async Task ACancelledNavigationStaysOnTheLevelAndTapsOffTheRimReachNoItem()
        {
            var menu = Show("Edit");
            Items(menu)[0].Items.Add(new SfRadialMenuItem { Text = "Cut" });
            await Tap(CenterButton(menu));
            // The handler reads this variable on each navigation, so cancelling can be switched on
            // and off between taps.
            var cancel = true;
            menu.Navigating += (sender, e) => e.Cancel = cancel;

            // A cancelled navigation raises no Navigated, hence SendTap rather than Tap.
            Rim(menu).SendTap(Items(menu)[0].Frame.Center);
            Assert.Equal(new[] { "Edit" }, Items(menu).Select(item => item.Text));

            cancel = false;
            await Tap(Rim(menu), Items(menu)[0].Frame.Center);
            cancel = true;
            // Going back from Cut is a navigation too, so cancelling it keeps the Cut level.
            CenterButton(menu).SendTap(Point.Zero);
            Assert.Equal(new[] { "Cut" }, Items(menu).Select(item => item.Text));

            // Watch clears the queue and hooks only the items shown now, so any event afterwards
            // would come from the next two taps.
            Watch(menu);
            // (150, 150) is the rim's center, under the center button, and (299, 299) is the
            // corner outside the circle of items; neither lies on an item.
            Rim(menu).SendTap(new Point(150, 150));
            Rim(menu).SendTap(new Point(299, 299));
            Assert.Empty(events);
        }

        [Fact]
        public void DraggingTheCenterButtonMovesTheMenuWhereDraggingIsEnabled()
        {
            var menu = Show("A");
            Watch(menu);
            var button = CenterButton(menu);
            // The button's place is read from its AbsoluteLayout bounds, which a drag updates.
            var start = AbsoluteLayout.GetLayoutBounds(button).Location;

            Drag(button, 30, 20);
            Assert.Equal(start.Offset(30, 20), AbsoluteLayout.GetLayoutBounds(button).Location);

            // Marking DragEnd handled keeps the button where it was before that drag, so the
            // location stays at the first drag's end.
            menu.DragEnd += (sender, e) => e.Handled = true;
            Drag(button, 10, 10);
            Assert.Equal(start.Offset(30, 20), AbsoluteLayout.GetLayoutBounds(button).Location);

            // With dragging off, the third drag raises neither DragBegin nor DragEnd, so only the
            // first two drags' pairs are recorded.
            menu.IsDragEnabled = false;
            Drag(button, 10, 10);
            Assert.Equal(new[] { "DragBegin", "DragEnd", "DragBegin", "DragEnd" }, events);
        }

        [Fact]
        public void TheCenterButtonStandsAtItsPointAndMovesWithTheRimWhereItIsDragged()
        {
            var menu = Show("A");
            // Point sets the center button's top-left corner, which becomes its frame location
            // after layout.
            menu.Point = new Point(40, 60);
            LayOut(menu);
            Assert.Equal(new Point(40, 60), CenterButton(menu).Frame.Location);

            // The drag moves 30 right and 20 down, so the button lands at (70, 80), and the next
            // layout recenters the rim on it.
            Drag(CenterButton(menu), 30, 20);
            LayOut(menu);

            Assert.Equal(new Point(70, 80), CenterButton(menu).Frame.Location);
            Assert.Equal(CenterButton(menu).Frame.Center, Rim(menu).Frame.Center);
        }

        [Fact]
        public async Task DraggingAlongTheOpenRimTurnsItWhereRotationIsEnabledAndTheItemsStayUpright()
        {
            var menu = Show("A", "B");
            await Tap(CenterButton(menu));

            // (239, 150) lies 89 right of the center, at 0 degrees, and (150, 239) lies 89 below
            // it, at 90 degrees; dragging from one to the other turns the rim a quarter turn
            // clockwise.
            Rim(menu).SendTouch(PointerActions.Pressed, new Point(239, 150));
            Rim(menu).SendTouch(PointerActions.Moved, new Point(150, 239));
            Rim(menu).SendTouch(PointerActions.Released, new Point(150, 239));
            Assert.Equal(90, Rim(menu).Rotation, 6);
            // Each item is turned by the opposite angle, so with the rim at 90 it sits at -90 and
            // still reads upright.
            Assert.All(Items(menu), item => Assert.Equal(-90, item.Rotation, 6));

            // With rotation off, the same quarter-turn drag leaves the rim at 90 rather than 180.
            menu.EnableRotation = false;
            Rim(menu).SendTouch(PointerActions.Pressed, new Point(239, 150));
            Rim(menu).SendTouch(PointerActions.Moved, new Point(150, 239));
            Assert.Equal(90, Rim(menu).Rotation, 6);
        }

        [Fact]
        public void AnItemsSourceGivesTheItemsTheirTextsAndFollowsItsChanges()
        {
            var menu = Show();
            // Anonymous objects: DisplayMemberPath names the property whose value becomes each
            // item's text.
            var source = new ObservableCollection<object> { new { Name = "Mail" }, new { Name = "Call" } };
            menu.DisplayMemberPath = "Name";
            menu.ItemsSource = source;
            Assert.Equal(new[] { "Mail", "Call" }, Items(menu).Select(item => item.Text));

            // The menu follows the collection's change notifications: the add appends Chat and the
            // remove drops Mail.
            source.Add(new { Name = "Chat" });
            source.RemoveAt(0);
            Assert.Equal(new[] { "Call", "Chat" }, Items(menu).Select(item => item.Text));
        }

        [Fact]
        public void TheExampleOpensTheMenuGoesIntoEditAndBackAndClosesIt()
        {
            // The example prints its progress to the console, so Console.Out points at a buffer;
            // the finally restores the old writer even when the example throws.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // The example waits for the menu's steps; it runs off the test's context, as on its own.
                Task.Run(() => Assembly.Load("RadialMenuExample").EntryPoint!.Invoke(null, new object[] { Array.Empty<string>() })).Wait();
            }
            finally
            {
                Console.SetOut(console);
            }

            // Split on the platform's line break; a trailing break leaves an empty last string,
            // dropped below with any other empty line.
            var lines = output.ToString().Split(Environment.NewLine);
            // The rim lines are filtered out so the rest shows only the order of the menu's
            // events.
            Assert.Equal(new[] { "opened", "tapped Edit", "navigated", "navigated", "closed" }, lines.Where(line => !line.StartsWith("on the rim") && line.Length > 0));
            // The fifth printed line lists the sub items 120 degrees apart from 0: Cut at (239,
            // 150) is 89 right of the center, Copy at (106, 227) is 44 left and 77 down, about 89
            // away at 120 degrees, and Paste mirrors it at 240.
            Assert.Equal("on the rim: Cut at (239, 150), Copy at (106, 227), Paste at (106, 73)", lines[4]);
        }

        /// <summary>
        /// Starts the host and makes a new menu with one item per text in order as the whole
        /// content of the window's page; the closing layout gives every item a frame before
        /// anything reads it.
        /// </summary>
        private static SfRadialMenu Show(params string[] texts)
        {
            var window = HostPlatform.Start();
            var menu = new SfRadialMenu { AnimationDuration = 10 };
            foreach (var text in texts)
            {
                menu.Items.Add(new SfRadialMenuItem { Text = text });
            }

            window.Page = new ContentPage { Content = menu };
            LayOut(menu);
            return menu;
        }

        /// <summary>
        /// Lays the menu and everything in it out in 300 by 300, as the device does.
        /// </summary>
        private static void LayOut(SfRadialMenu menu) => LayOut(menu, new Rect(0, 0, 300, 300));

        /// <summary>
        /// Arranges the view in its frame and, for a layout, measures and arranges its children in
        /// the layout's own coordinates, then repeats for each child in the frame that arrange gave
        /// it; the children's frames exist only after the parent's arrange, so the recursion comes
        /// last.
        /// </summary>
        private static void LayOut(IView view, Rect frame)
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

        /// <summary>
        /// The menu's first child is the rim that holds the items; the second is the center button.
        /// </summary>
        private static View Rim(SfRadialMenu menu) => (View)menu.Children[0];

        private static View CenterButton(SfRadialMenu menu) => (View)menu.Children[1];

        /// <summary>
        /// Only items in the rim's visual tree, so the list is the level the menu shows now, in
        /// tree order.
        /// </summary>
        private static List<SfRadialMenuItem> Items(SfRadialMenu menu) => Rim(menu).GetVisualTreeDescendants().OfType<SfRadialMenuItem>().ToList();

        /// <summary>
        /// Angle of the item's center around the menu's center (150, 150), in degrees from 0 to
        /// 360: Atan2 gives -180 to 180, and adding 360 before the remainder moves it into range,
        /// so -90 becomes 270; rounding to six places lets exact values like 90 compare equal.
        /// </summary>
        private static double AngleOf(SfRadialMenuItem item) => Math.Round(((Math.Atan2(item.Frame.Center.Y - 150, item.Frame.Center.X - 150) * 180 / Math.PI) + 360) % 360, 6);

        private static double Distance(SfRadialMenuItem item) => item.Frame.Center.Distance(new Point(150, 150));

        /// <summary>
        /// Presses at (28, 28), the middle of the center button whose radius is 28, then moves and
        /// releases the given distance away, so the button travels by x and y.
        /// </summary>
        private static void Drag(View button, double x, double y)
        {
            button.SendTouch(PointerActions.Pressed, new Point(28, 28));
            button.SendTouch(PointerActions.Moved, new Point(28 + x, 28 + y));
            button.SendTouch(PointerActions.Released, new Point(28 + x, 28 + y));
        }

        /// <summary>
        /// Hooks every menu event plus ItemTapped on each item shown now and on their direct sub
        /// items; deeper items or items added later are not watched, and handlers from earlier
        /// calls stay attached.
        /// </summary>
        private void Watch(SfRadialMenu menu)
        {
            events.Clear();
            menu.Opening += (sender, e) => events.Enqueue("Opening");
            menu.Opened += (sender, e) => events.Enqueue("Opened");
            menu.Closing += (sender, e) => events.Enqueue("Closing");
            menu.Closed += (sender, e) => events.Enqueue("Closed");
            menu.Navigating += (sender, e) => events.Enqueue("Navigating");
            menu.Navigated += (sender, e) => events.Enqueue("Navigated");
            menu.CenterButtonBackTapped += (sender, e) => events.Enqueue("BackTapped");
            menu.DragBegin += (sender, e) => events.Enqueue("DragBegin");
            menu.DragEnd += (sender, e) => events.Enqueue("DragEnd");
            foreach (var item in Items(menu).Concat(Items(menu).SelectMany(item => item.Items)))
            {
                item.ItemTapped += (sender, e) => events.Enqueue("Tapped " + ((SfRadialMenuItem)sender!).Text);
            }
        }

        /// <summary>
        /// Taps a view of the menu and waits until the menu has opened, closed or navigated and a
        /// moment more, as a user does before the next tap, then lays the menu out again, as the
        /// device does.
        /// </summary>
        private static async Task Tap(View view, Point point = default)
        {
            // Works only for the menu's direct children, the rim and the center button, whose
            // Parent is the menu.
            var menu = (SfRadialMenu)view.Parent;
            var done = new TaskCompletionSource();
            // TrySetResult because these handlers stay subscribed after the wait; later events
            // find the source already completed and do nothing.
            menu.Opened += (sender, e) => done.TrySetResult();
            menu.Closed += (sender, e) => done.TrySetResult();
            menu.Navigated += (sender, e) => done.TrySetResult();
            // The tap runs off the test's context, so the animations it starts go on on the
            // animation ticker alone, as on the device's one UI thread.
            await Task.Run(() => view.SendTap(point));
            // Throws a timeout after ten seconds if no opened, closed or navigated event comes.
            await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
            await Task.Delay(50);
            LayOut(menu);
        }
    }
}
