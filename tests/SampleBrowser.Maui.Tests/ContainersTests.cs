/*
 * Drives the container and layout samples through a test host. Each test starts a fresh window,
 * opens one control's sample by control and sample name, and finds views by their registered name
 * or by walking the visual tree. It then sends them clicks, taps or pointer sequences and asserts
 * on the control's state. The private helpers at the end hold the shared steps: Open returns the
 * window and the sample, Labels flattens a subtree to its labels, Click fires a button by its
 * text, Touch sends a press and release, and TapItems taps toolbar items by name. The only
 * app-wide setting a test changes is the theme, and that test restores it in a finally block.
 */
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Barcode;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.NavigationDrawer;
using Syncfusion.Maui.ProgressBar;
using Syncfusion.Maui.Sliders;
using Syncfusion.Maui.TabView;
using Syncfusion.Maui.Toolbar;
using Xunit;
using InvoiceViewModel = SampleBrowser.Maui.SignaturePad.SfSignaturePad.InvoiceViewModel;
using PopupView = Syncfusion.Maui.Popup.SfPopup;
using SignaturePadView = Syncfusion.Maui.SignaturePad.SfSignaturePad;
using SigningPopup = SampleBrowser.Maui.SignaturePad.SfSignaturePad.Popup;

namespace SampleBrowser.Maui.Tests
{
    // The samples of the container and layout controls: popup, navigation drawer, tab view,
    // toolbar, dock layout, signature pad, barcode and step progress bar.
    public class ContainersTests
    {
        [Fact]
        public void APopupButtonOpensItsPopupWithItsFooterWhoseButtonClosesIt()
        {
            // The window is discarded here because nothing in this test reads frames, so no layout
            // pass is needed.
            var (_, sample) = Open("Popup", "GettingStarted");
            var simple = sample.FindByName<PopupView>("simple");

            // Click needs exactly one button whose Text is "Simple"; Single throws if the sample
            // has none or several.
            Click(sample, "Simple");

            Assert.True(simple.IsOpen);
            // Opening must also register the popup in the static OpenPopups collection, not just
            // set IsOpen.
            Assert.Contains(simple, PopupView.OpenPopups);
            Assert.Equal("No account is added on this device yet.", Assert.IsType<Label>(simple.Content).Text);
            // The footer label is found through the popup's visual tree; the last assertion checks
            // that it has left that tree once the popup closes.
            var add = Labels(simple).Single(label => label.Text == "Add account");
            HostPlatform.Tap(add);
            Assert.False(simple.IsOpen);
            Assert.DoesNotContain(add, Labels(simple));
        }

        [Fact]
        public void TheAlertsYesAndNoAndTheFullScreenSignUpEachCloseTheirOwnPopup()
        {
            var (_, sample) = Open("Popup", "GettingStarted");
            // Each tuple gives a popup's name, the button that opens it and the footer answer that
            // dismisses it, so both the "NO" and the "YES" paths are shown to close their popup.
            foreach (var (name, button, answer) in new[] { ("alertWithIcon", "Alert with icon", "NO"), ("blurredbackground", "Blurred background", "YES") })
            {
                var popup = sample.FindByName<PopupView>(name);
                Click(sample, button);
                Assert.True(popup.IsOpen);
                HostPlatform.Tap(Labels(popup).Single(label => label.Text == answer));
                Assert.False(popup.IsOpen);
            }

            var fullScreen = sample.FindByName<PopupView>("fullScreen");
            Click(sample, "Full screen");
            Assert.True(fullScreen.IsOpen);
            // Single asserts that the full-screen popup hosts exactly one data form, and that form
            // must be bound to the sign-up model.
            var form = fullScreen.Content.GetVisualTreeDescendants().OfType<Syncfusion.Maui.DataForm.SfDataForm>().Single();
            Assert.IsType<SampleBrowser.Maui.Popup.SfPopup.SignUpModel>(form.DataObject);
            HostPlatform.Tap(Labels(fullScreen).Single(label => label.Text == "Sign in here"));
            Assert.False(fullScreen.IsOpen);
        }

        [Fact]
        public void ASwipeFromTheLeftEdgeOpensTheDrawerAndATapBesideItClosesIt()
        {
            var (_, sample) = Open("NavigationDrawer", "GettingStartedDesktop");
            var drawer = sample.FindByName<SfNavigationDrawer>("navigationDrawer");
            var mailList = sample.FindByName<CollectionView>("mailList");
            // CreateContent builds a single row from the item template outside the list, and
            // binding it to the first item lets the test read the row's labels without the list
            // rendering any rows.
            var row = (View)mailList.ItemTemplate.CreateContent();
            row.BindingContext = mailList.ItemsSource.Cast<object>().First();
            Assert.Contains(Labels(row), label => label.Text == "Maria Jensen");

            // The three pointer events form one swipe: the press at x=5 is at the left edge, and
            // the release at x=120 gives a 115-unit drag, which must open the drawer.
            drawer.SendTouch(PointerActions.Pressed, new Point(5, 200));
            drawer.SendTouch(PointerActions.Moved, new Point(60, 200));
            drawer.SendTouch(PointerActions.Released, new Point(120, 200));

            Assert.True(drawer.IsOpen);
            // Both the drawer content and its parent container must be visible, because an open
            // drawer whose parent is hidden would show nothing.
            Assert.True(drawer.DrawerSettings.DrawerContentView!.IsVisible && ((View)drawer.DrawerSettings.DrawerContentView.Parent).IsVisible);

            // Touch presses and releases at the same x here, so each call is a tap. The test
            // expects the tap at x=100 to land on the open drawer and keep it open, and the tap at
            // x=600 to fall beside it and close it.
            Touch(drawer, 100, 100);
            Assert.True(drawer.IsOpen);
            Touch(drawer, 600, 600);
            Assert.False(drawer.IsOpen);
        }

        [Fact]
        public void ASwipeThatStartsAwayFromTheEdgeOrIsTooShortLeavesTheDrawerClosed()
        {
            var (_, sample) = Open("NavigationDrawer", "GettingStartedMobile");
            var drawer = sample.FindByName<SfNavigationDrawer>("navigationDrawer");
            // Touch(100, 300) drags 200 units but starts 100 units from the left edge, and
            // Touch(5, 30) starts at the edge but moves only 25 units; neither may open the
            // drawer.
            Touch(drawer, 100, 300);
            Touch(drawer, 5, 30);

            Assert.False(drawer.IsOpen);
        }

        [Fact]
        public void TheDrawersShadowFollowsTheAppsTheme()
        {
            var (_, sample) = Open("NavigationDrawer", "GettingStartedDesktop");
            var settings = sample.FindByName<SfNavigationDrawer>("navigationDrawer").DrawerSettings;
            // Application.Current is shared by the whole process, so the finally block resets the
            // theme to Unspecified even when an assertion fails.
            try
            {
                Application.Current!.UserAppTheme = AppTheme.Dark;
                // The color is read right after each theme switch, which checks that the shadow
                // follows theme changes and is not only set at load.
                Assert.Equal(Colors.DimGray, settings.DrawerShadowColor);
                Application.Current.UserAppTheme = AppTheme.Light;
                Assert.Equal(Colors.Gainsboro, settings.DrawerShadowColor);
            }
            finally
            {
                Application.Current!.UserAppTheme = AppTheme.Unspecified;
            }
        }

        [Fact]
        public void TappingATabHeaderShowsThatTabsContent()
        {
            var (window, sample) = Open("TabView", "SizeToContent");
            var tabView = sample.GetVisualTreeDescendants().OfType<SfTabView>().Single();
            // Layout runs a measure and arrange pass on the window; the label widths compared
            // below are only set after it.
            HostPlatform.Layout(window);
            // Only labels whose text equals some tab item's Header count as headers, which leaves
            // out labels inside the tab content.
            var headers = Labels(tabView).Where(label => tabView.Items.Any(item => item.Header == label.Text)).ToList();
            // Each header must be sized to its text, so the longer title must give the wider
            // label.
            Assert.True(headers.Single(label => label.Text == "Live radio stations").Width > headers.Single(label => label.Text == "Music").Width);

            // Tapping at Point.Zero hits the label itself; the test expects this header to be the
            // tab at zero-based index 1.
            headers.Single(label => label.Text == "Podcasts").SendTap(Point.Zero);

            Assert.Equal(1, tabView.SelectedIndex);
            // The content check runs both ways: text from the newly selected tab must appear, and
            // text from the tab shown before must be gone from the tree.
            Assert.Contains(Labels(tabView), label => label.Text == "Shows you follow");
            Assert.DoesNotContain(Labels(tabView), label => label.Text == "Songs and albums");
        }

        [Fact]
        public void ToolbarTapsSelectAsEachToolbarsSelectionModeSays()
        {
            var (_, sample) = Open("Toolbar", "SelectionMode");
            var single = sample.FindByName<SfToolbar>("ScrollableToolbar");
            var deselect = sample.FindByName<SfToolbar>("MoreButtonToolbar");
            var multiple = sample.FindByName<SfToolbar>("NavigationButtonsToolbar");
            var tapped = new List<string>();
            // Only the single-selection toolbar records its Tapped events, by the Name of
            // e.NewToolbarItem.
            single.Tapped += (sender, e) => tapped.Add(e.NewToolbarItem.Name);

            // Trace: Paste is selected and then replaced by AlignLeft, and tapping AlignLeft again
            // keeps it selected. The assertions expect the tap on Cut neither to raise Tapped nor
            // to change the selection.
            TapItems(single, "Paste", "AlignLeft", "AlignLeft", "Cut");
            // Trace: Italic replaces Bold, and the second tap on Italic deselects it, which leaves
            // nothing selected.
            TapItems(deselect, "Bold", "Italic", "Italic");
            // Trace: Bold, Italic and Underline are added, the second tap on Bold removes it, and
            // the tap on Cut is expected to add nothing, which leaves Italic and Underline in tap
            // order.
            TapItems(multiple, "Bold", "Italic", "Underline", "Cut", "Bold");

            Assert.Equal(new[] { "AlignLeft" }, single.SelectedItems.Select(item => item.Name));
            Assert.Equal(new[] { "Paste", "AlignLeft", "AlignLeft" }, tapped);
            Assert.Empty(deselect.SelectedItems);
            Assert.Equal(new[] { "Italic", "Underline" }, multiple.SelectedItems.Select(item => item.Name));
        }

        [Fact]
        public void TheDockLayoutsPlaceEachPanelAlongItsEdgeAndTheLastInTheRest()
        {
            var (window, sample) = Open("DockLayout", "ManagementTool");
            HostPlatform.Layout(window);
            var dock = sample.GetVisualTreeDescendants().OfType<SfDockLayout>().Single();
            // Of returns the frame of the panel a heading sits in when the label's parent is a
            // VerticalStackLayout, and the label's own frame otherwise, so each edge panel is
            // measured as a whole.
            Rect Of(string text)
            {
                var label = Labels(dock).Single(label => label.Text == text);
                return label.Parent is VerticalStackLayout panel ? panel.Frame : label.Frame;
            }


            // Worked numbers: the top bar is 48 high and the bottom bar 32, so the side panels
            // start at y=48 and are Height - 80 tall. The left panel is 160 wide and the right one
            // 200, which leaves the region between x=160 and x=Width - 200 for the rest.
            var (top, bottom, left, right, rest) = (Of("Project dashboard"), Of("All changes saved"), Of("Overview"), Of("Properties"), Of("Select a task to see its details."));
            Assert.Equal(new Rect(0, 0, dock.Width, 48), top);
            Assert.Equal(new Rect(0, dock.Height - 32, dock.Width, 32), bottom);
            Assert.Equal(new Rect(0, 48, 160, dock.Height - 80), left);
            Assert.Equal(new Rect(dock.Width - 200, 48, 200, dock.Height - 80), right);
            // The last child only has to stay inside the leftover region, so no exact frame is
            // asserted for it.
            Assert.True(rest.Left >= 160 && rest.Right <= dock.Width - 200 && rest.Top >= 48 && rest.Bottom <= dock.Height - 32);

            (window, sample) = Open("DockLayout", "MailBox");
            // The second sample opens in a new window, so layout must run again before any frame
            // is read.
            HostPlatform.Layout(window);
            dock = sample.GetVisualTreeDescendants().OfType<SfDockLayout>().Single();
            // The grid must fill everything below the 48-high top panel and right of the 160-wide
            // left panel, so its origin moves by those amounts and its size shrinks by the same.
            Assert.Equal(new Rect(160, 48, dock.Width - 160, dock.Height - 48), sample.GetVisualTreeDescendants().OfType<Syncfusion.Maui.DataGrid.SfDataGrid>().Single().Frame);
        }

        [Fact]
        public void SigningTheInvoiceDrawsOnThePadAndSavesTheSignatureInPlaceOfTheHint()
        {
            var (_, sample) = Open("SignaturePad", "GettingStarted");
            // The invoice view model is the sample's binding context; its ImageSource and
            // LabelOpacity record the saved signature.
            var invoice = Assert.IsType<InvoiceViewModel>(sample.BindingContext);
            var popup = sample.FindByName<SigningPopup>("Popup");
            Assert.Contains(Labels(sample), label => label.Text == "Grand Total : 1220.89");

            // Single asserts that the invoice has exactly one effects view, which is the tap
            // target that opens the signing popup.
            HostPlatform.Tap(sample.GetVisualTreeDescendants().OfType<SfEffectsView>().Single());
            Assert.True(popup.IsOpen && popup.IsVisible);
            var pad = popup.GetVisualTreeDescendants().OfType<SignaturePadView>().Single();
            // Press, move and release draw one stroke through three points, and the saved SVG must
            // list those points in the same order.
            pad.SendTouch(PointerActions.Pressed, new Point(10, 20));
            pad.SendTouch(PointerActions.Moved, new Point(40, 25));
            pad.SendTouch(PointerActions.Released, new Point(80, 10));
            Click(popup, "Save");

            Assert.False(popup.IsOpen || popup.IsVisible);
            // An opacity of 0 hides the signing hint once a signature has been saved.
            Assert.Equal(0, invoice.LabelOpacity);
            // The saved image is read back as SVG text from the stream source; Result waits for
            // the stream synchronously.
            var svg = new StreamReader(((StreamImageSource)invoice.ImageSource!).Stream(CancellationToken.None).Result).ReadToEnd();
            Assert.Contains("points=\"10,20 40,25 80,10\"", svg);
            // Same requires the invoice's only Image to show this exact source object.
            Assert.Same(invoice.ImageSource, sample.GetVisualTreeDescendants().OfType<Image>().Single().Source);
        }

        [Fact]
        public void SavingAnEmptyOrClearedPadLeavesTheInvoiceUnsigned()
        {
            var (_, sample) = Open("SignaturePad", "GettingStarted");
            var invoice = (InvoiceViewModel)sample.BindingContext;
            var popup = sample.FindByName<SigningPopup>("Popup");
            var pad = popup.GetVisualTreeDescendants().OfType<SignaturePadView>().Single();

            // Setting IsOpen directly skips the effects view, and this first Save runs on a pad
            // that has no strokes.
            popup.IsOpen = true;
            Click(popup, "Save");
            popup.IsOpen = true;
            pad.SendTouch(PointerActions.Pressed, new Point(10, 20));
            pad.SendTouch(PointerActions.Released, new Point(30, 20));
            // Clear removes the one stroke just drawn, so the second Save also sees an empty pad;
            // in both cases ImageSource must stay null and the hint fully opaque.
            Click(popup, "Clear");
            Click(popup, "Save");

            Assert.False(popup.IsOpen);
            Assert.Null(invoice.ImageSource);
            Assert.Equal(1, invoice.LabelOpacity);
        }

        [Fact]
        public void TheStrokeSlidersSetThePadsThicknessOnHalfSteps()
        {
            var (_, sample) = Open("SignaturePad", "GettingStarted");
            var pad = sample.FindByName<SigningPopup>("Popup").GetVisualTreeDescendants().OfType<SignaturePadView>().Single();
            // The sliders are in the option view, outside the sample's own tree. The test relies
            // on their order in that tree: the first sets the minimum thickness and the second the
            // maximum.
            var sliders = ((View)sample.OptionView).GetVisualTreeDescendants().OfType<SfSlider>().ToList();

            // The assertions require 6.3 to become 6.5 and 12 to become 10, so the values snap to
            // half steps and the first slider tops out at 10.
            sliders[1].Value = 6.3;
            sliders[0].Value = 12;

            Assert.Equal(6.5, pad.MaximumStrokeThickness);
            Assert.Equal(10, pad.MinimumStrokeThickness);
        }

        [Fact]
        public void TheBarcodesEncodeTheirValuesAndReportOnesTheirSymbologyCannotTake()
        {
            var (_, sample) = Open("Barcode", "OneDimensional");
            var barcodes = sample.GetVisualTreeDescendants().OfType<SfBarcodeGenerator>().ToList();
            // The one-dimensional sample must hold six generators, and every one of them must
            // encode its default value with no ErrorMessage.
            Assert.Equal(6, barcodes.Count);
            Assert.All(barcodes, barcode => Assert.Null(barcode.ErrorMessage));

            var ean = barcodes.Single(barcode => barcode.Symbology is EAN13);
            // A letter in the EAN-13 value must set ErrorMessage, and putting a digit back clears
            // it, so the message is recomputed on each change of Value.
            ean.Value = "97802013796A";
            Assert.NotNull(ean.ErrorMessage);
            ean.Value = "978020137962";
            Assert.Null(ean.ErrorMessage);

            (_, sample) = Open("Barcode", "Wifi");
            var qr = sample.GetVisualTreeDescendants().OfType<SfBarcodeGenerator>().Single();
            // The Wi-Fi sample's QR code must use numeric input mode and still encode without an
            // error.
            Assert.Equal(QRInputMode.Numeric, ((QRCode)qr.Symbology).InputMode);
            Assert.Null(qr.ErrorMessage);
        }

        [Fact]
        public void TheOrderTrackerShowsEachStepsStatusAndTheSwitchTurnsItsTooltipsOn()
        {
            var (_, sample) = Open("ProgressBar", "OrderTrackingMobileUI");
            var bar = sample.FindByName<SfStepProgressBar>("stepProgress");
            // The tracker starts with two completed steps, one in progress and one not started, in
            // that order.
            Assert.Equal(new[] { StepStatus.Completed, StepStatus.Completed, StepStatus.InProgress, StepStatus.NotStarted }, bar.ItemsSource!.Cast<StepProgressBarItem>().Select(item => item.Status));

            // The switch is tapped instead of setting the property, so the sample's own handler
            // must be what turns ShowToolTip on.
            sample.FindByName<SfSwitch>("showToolTipSwitch").SendTap(Point.Zero);
            Assert.True(bar.ShowToolTip);

            // Setting the active step's progress to 100 must turn the third item (index 2), which
            // was in progress, to Completed.
            bar.ActiveStepProgressValue = 100;
            Assert.Equal(StepStatus.Completed, ((StepProgressBarItem)bar.ItemsSource!.Cast<object>().ElementAt(2)).Status);
        }

        [Fact]
        public void TheStepProgressBarSampleShowsTheDesktopTrackerWithItsOptions()
        {
            var (_, sample) = Open("ProgressBar", "StepProgressBar");
            // The StepProgressBar sample must wrap the desktop tracker as its content and expose
            // that tracker's option view as its own.
            var tracker = Assert.IsType<SampleBrowser.Maui.ProgressBar.SfStepProgressBar.OrderTrackingDestopUI>(((ContentView)sample).Content);
            Assert.Same(tracker.OptionView, sample.OptionView);

            tracker.FindByName<SfSwitch>("showToolTipSwitch").SendTap(Point.Zero);
            Assert.True(tracker.FindByName<SfStepProgressBar>("stepProgress").ShowToolTip);
        }

        [Fact]
        public void TheDesktopOrderTrackerOpensAtOutForDeliveryWithItsProgressOnTheHostsDesktop()
        {
            var (_, sample) = Open("ProgressBar", "OrderTrackingDestopUI");
            var bar = sample.FindByName<SfStepProgressBar>("stepProgress");

            // The desktop tracker must open at step index 2 with its progress at 50, and the
            // single in-progress item must be that step.
            Assert.Equal((2, 50d), (bar.ActiveStepIndex, bar.ActiveStepProgressValue));
            var active = bar.ItemsSource!.Cast<StepProgressBarItem>().Single(item => item.Status == StepStatus.InProgress);
            Assert.Equal("Out for Delivery", active.PrimaryText);
        }

        /// <summary>
        /// Each call starts a new host window and requires the opened page to be a SamplePage; the
        /// window is returned for tests that run a layout pass.
        /// </summary>
        private static (Window Window, SampleBrowser.Maui.Base.SampleView Sample) Open(string control, string sample)
        {
            var window = HostPlatform.Start();
            var page = Assert.IsType<SamplePage>(HostPlatform.Open(window, control, sample));
            return (window, page.Sample);
        }

        /// <summary>
        /// Labels walks the whole subtree, so callers filter by text, and Single then fails on
        /// duplicates.
        /// </summary>
        private static IEnumerable<Label> Labels(Element root) => root.GetVisualTreeDescendants().OfType<Label>();

        /// <summary>
        /// SendClicked on IButtonController fires Clicked as a real click would; a missing or
        /// duplicated text throws.
        /// </summary>
        private static void Click(Element root, string text) =>
            ((IButtonController)root.GetVisualTreeDescendants().OfType<Button>().Single(button => button.Text == text)).SendClicked();

        /// <summary>
        /// Touch always uses y=200 and sends no move, so equal x values make it a tap and different
        /// ones a jump from the start point to the end point.
        /// </summary>
        private static void Touch(View view, double fromX, double toX)
        {
            view.SendTouch(PointerActions.Pressed, new Point(fromX, 200));
            view.SendTouch(PointerActions.Released, new Point(toX, 200));
        }

        /// <summary>
        /// Each name is mapped to its item's Text, and the label showing that text is tapped, so
        /// items are chosen by name but hit through their rendered label.
        /// </summary>
        private static void TapItems(SfToolbar toolbar, params string[] names)
        {
            foreach (var name in names)
            {
                var item = toolbar.Items.OfType<SfToolbarItem>().Single(item => item.Name == name);
                Labels(toolbar).Single(label => label.Text == item.Text).SendTap(Point.Zero);
            }
        }
    }
}
