/*
 * Opens samples for buttons, badges, avatars, busy indicators, cards, chips, segmented controls,
 * the switch and the rotator through the sample browser host. It drives them with synthesized
 * taps, touches, swipes and entry completions, then checks control properties, the samples' view
 * models and the text that PageText.Render gives for the page. Every Open call starts a fresh host
 * window, so no state carries over from one test to the next. Unlike the AssistView tests, these
 * run their steps directly on the test's thread.
 */
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Buttons.SfSegmentedControl;
using SampleBrowser.Maui.Cards.SfCards;
using SampleBrowser.Maui.Chips;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Cards;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Core.Rotator;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Rotator;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    public class ButtonFamilyTests
    {
        /// <summary>
        /// Each row names a control, one of its samples, and a fragment that must appear in the
        /// rendered page text. For example, the BadgeView Type sample must render BadgeText="99".
        /// </summary>
        [Theory]
        [InlineData("BadgeView", "Alignment", "BadgeText=\"5\"")]
        [InlineData("BadgeView", "Border", "Text=\"Stroke Thickness\"")]
        [InlineData("BadgeView", "Font", "Text=\"Font Attributes\"")]
        [InlineData("BadgeView", "Icon", "Text=\"Available\"")]
        [InlineData("BadgeView", "Position", "Text=\"BottomRight\"")]
        [InlineData("BadgeView", "Type", "BadgeText=\"99\"")]
        [InlineData("AvatarView", "VisualStyleSample", "AvatarShape=Custom")]
        [InlineData("BusyIndicator", "AnimationTypeDesktop", "AnimationType=HorizontalPulsingBox")]
        [InlineData("BusyIndicator", "AnimationTypeMobile", "Text=\"Horizontal Pulsing Box\"")]
        [InlineData("BusyIndicator", "ColorOptions", "Title=\"Loading...\"")]
        [InlineData("Cards", "CardManagerMobile", "Text=\"Trip to paris\"")]
        [InlineData("Chips", "ChipTypesDesktop", "SfChip Text=\"Smart Watch\"")]
        public void TheSamplesOpenWithTheirControls(string control, string sample, string shown)
        {
            var view = Open(control, sample);
            Assert.Contains(shown, PageText.Render(view));
        }

        [Fact]
        public void TheBadgesKeepTheirSettingsAndTheBusyIndicatorsRun()
        {
            // The Icon sample must hold eight badges whose icons come in exactly this order, each
            // showing an Image as its content.
            var badges = Open("BadgeView", "Icon").GetVisualTreeDescendants().OfType<SfBadgeView>().ToList();
            Assert.Equal(
                new[] { BadgeIcon.Add, BadgeIcon.Available, BadgeIcon.Away, BadgeIcon.Busy, BadgeIcon.Delete, BadgeIcon.Dot, BadgeIcon.Prohibit1, BadgeIcon.Prohibit2 },
                badges.Select(badge => badge.BadgeSettings.Icon));
            Assert.All(badges, badge => Assert.IsType<Image>(badge.Content));

            // All seven indicators must be running. The Globe one shows a Label reading "Global"
            // as its content.
            var indicators = Open("BusyIndicator", "AnimationTypeMobile").GetVisualTreeDescendants().OfType<SfBusyIndicator>().ToList();
            Assert.Equal(7, indicators.Count);
            Assert.All(indicators, indicator => Assert.True(indicator.IsRunning));
            Assert.Equal("Global", Assert.IsType<Label>(indicators.Single(indicator => indicator.AnimationType == AnimationType.Globe).Content).Text);
        }

        [Theory]
        [InlineData("GettingStartedDesktop", 9)]
        [InlineData("GettingStartedMobile", 10)]
        public void TheButtonsShowTheirTemplatesAndTheGradientButtonsChangeWhilePressed(string sample, int count)
        {
            // The desktop sample holds 9 buttons and the mobile one 10. Only buttons with Grid
            // children add captions, and across all of them there must be exactly four labels, in
            // this order. Two more buttons hold a lone glyph label as their only child.
            var buttons = Open("Buttons", sample).GetVisualTreeDescendants().OfType<SfButton>().ToList();
            Assert.Equal(count, buttons.Count);
            var captions = buttons.SelectMany(button => button.Children.OfType<Grid>()).SelectMany(grid => grid.Children.OfType<Label>()).Select(label => label.Text);
            Assert.Equal(new[] { "\uE754", "Icon Text", "Text Icon", "\uE754" }, captions);
            Assert.Equal(2, buttons.Count(button => button.Children.SingleOrDefault() is Label { Text: "\uE754" }));

            var linear = buttons.Single(button => button.Text == "Linear Gradient");
            // The gradient's first stop changes while the button is pressed and returns to the
            // asserted colour on release.
            linear.SendTouch(PointerActions.Pressed, new Point(10, 10));
            Assert.Equal(Color.FromArgb("#8B60FF"), Assert.IsType<LinearGradientBrush>(linear.Background).GradientStops[0].Color);
            linear.SendTouch(PointerActions.Released, new Point(10, 10));
            Assert.Equal(Color.FromArgb("#543999"), Assert.IsType<LinearGradientBrush>(linear.Background).GradientStops[0].Color);
        }

        [Fact]
        public void TheCustomizedButtonShowsItsIconAndCaptionFromTheViewModel()
        {
            // The sample's single button must show the glyph label and then the caption. The
            // caption is uppercased through TextTransform, and both labels are white.
            var button = Open("Buttons", "CustomizationsDesktop").GetVisualTreeDescendants().OfType<SfButton>().Single();
            var labels = button.GetVisualTreeDescendants().OfType<Label>().ToList();
            Assert.Equal(new[] { "\uE754", "Customized Button" }, labels.Select(label => label.Text));
            Assert.Equal(TextTransform.Uppercase, labels[1].TextTransform);
            Assert.All(labels, label => Assert.Equal(Colors.White, label.TextColor));
        }

        [Theory]
        [InlineData("GettingStartedDesktopUI")]
        [InlineData("GettingStartedMobileUI")]
        public void TappingSegmentsPicksTheSpeakersColourWarrantyAndDelivery(string sample)
        {
            var view = Open("Buttons", sample);
            var model = Assert.IsType<GettingStartedViewModel>(view.BindingContext);
            // The price label is the only label whose text starts with "$", and it starts at
            // "$150".
            var price = view.GetVisualTreeDescendants().OfType<Label>().Single(label => label.Text?.StartsWith('$') == true);
            Assert.Equal("$150", price.Text);

            var colours = view.FindByName<SfSegmentedControl>("segmentedControlColorOption");
            // The taps assume colour segments 36 wide and warranty segments 103 wide. So x =
            // 2×36+5 = 77 lies inside the third colour segment (index 2, the red speaker image),
            // and x = 2×103+1 = 207 lies just inside the third warranty segment, which prices the
            // speaker at "$199".
            colours.SendTap(new Point((36 * 2) + 5, 10));
            Assert.Equal(2, model.SelectedColoredIndex);
            Assert.Equal("speaker_red.png", ((FileImageSource)view.GetVisualTreeDescendants().OfType<Image>().Single().Source).File);

            view.FindByName<SfSegmentedControl>("segmentedControlWarrantyOption").SendTap(new Point((103 * 2) + 1, 10));
            Assert.Equal("$199", price.Text);

            // The delivery segments share the control's width.
            var delivery = view.FindByName<SfSegmentedControl>("segmentedControlDeliveryOption");
            // Laying the control out at 330 wide fixes the segment widths, so the tap at x 200
            // lands in the second delivery option (index 1). That adds to the price and gives
            // "$204".
            delivery.Layout(new Rect(0, 0, 330, 30));
            delivery.SendTap(new Point(200, 10));
            Assert.Equal(1, model.SelectedDeliveryOption);
            Assert.Equal("$204", price.Text);

            // A tap past the last segment picks nothing.
            colours.SendTap(new Point(36 * 7, 10));
            // At 36 per segment, x 252 lies beyond the last colour segment, so the earlier choice,
            // index 2, is kept.
            Assert.Equal(2, colours.SelectedIndex);
        }

        [Fact]
        public void TappingTheSwitchTurnsItOverAndBack()
        {
            var toggle = Open("Buttons", "FeaturesMobile").GetVisualTreeDescendants().OfType<SfSwitch>().Single();
            var states = new List<bool>();
            // Records each StateChanged value. Two taps must report on and then off, and leave the
            // switch off.
            toggle.StateChanged += (sender, e) => states.Add(e.NewValue);

            toggle.SendTap(new Point(5, 5));
            toggle.SendTap(new Point(5, 5));

            Assert.Equal(new[] { true, false }, states);
            Assert.False(toggle.IsOn);
        }

        [Fact]
        public void PickingChipsPricesTheSpeakerAsTheAddOnHandlerTotalsIt()
        {
            var view = Open("Chips", "ChipGettingStartedMobile");
            var model = Assert.IsType<ChipViewModel>(view.BindingContext);
            var groups = view.GetVisualTreeDescendants().OfType<SfChipGroup>().ToList();
            var price = view.GetVisualTreeDescendants().OfType<Label>().Single(label => label.Text?.StartsWith('$') == true);
            // The price label starts at "$ 2999". Picking Blue must select only the second of the
            // four colour chips and change the speaker image.
            Assert.Equal("$ 2999", price.Text);

            Tap(groups[0], "Blue");
            Assert.Equal("Blue", model.SelectedColorItem);
            Assert.Equal("speaker_blue.png", ((FileImageSource)view.GetVisualTreeDescendants().OfType<Image>().Single().Source).File);
            Assert.Equal(new[] { false, true, false, false }, Chips(groups[0]).Select(chip => chip.IsSelected));

            // The delivery is priced when the add-ons next change.
            Tap(groups[2], "+$5 for 1 Day Delivery");
            Assert.Equal("$ 2999", price.Text);
            Tap(groups[1], "Fast Charge");
            Tap(groups[1], "512 MB SD Card");
            // After Fast Charge and the SD card are picked, the total reads "$ 1003", and the
            // selected add-ons keep the order in which they were tapped.
            Assert.Equal("$ 1003", price.Text);
            Assert.Equal(new object[] { "Fast Charge", "512 MB SD Card" }, model.SelectedAddOnItems);

            Tap(groups[1], "Fast Charge");
            Assert.Equal("$ 604", price.Text);
            Tap(groups[1], "512 MB SD Card");
            // With no add-ons the price returns to "$ 2999", even though the delivery chip stays
            // selected, and every add-on chip shows as unselected.
            Assert.Equal("$ 2999", price.Text);
            Assert.Empty(model.SelectedAddOnItems);
            Assert.All(Chips(groups[1]), chip => Assert.False(chip.IsSelected));
        }

        [Theory]
        [InlineData("ChipTypesMobile")]
        [InlineData("ChipTypes")]
        public void EachKindOfChipDoesItsJobAndTheActionChipsSearch(string sample)
        {
            var view = Open("Chips", sample);
            var groups = view.GetVisualTreeDescendants().OfType<SfChipGroup>().ToList();
            var model = Assert.IsType<ChipViewModel>(groups[0].BindingContext);
            var results = view.GetVisualTreeDescendants().OfType<Label>().Single(label => label.StyleId == "labelText");

            // Tapping the already selected choice chip again leaves it selected, so SelectedItem
            // is still "Tablet".
            Tap(groups[0], "Tablet");
            Tap(groups[0], "Tablet");
            Assert.Equal("Tablet", model.SelectedItem);

            var entry = groups[1].GetVisualTreeDescendants().OfType<Entry>().Single();
            // A blank entry completes without adding an input chip. "Sony" is then appended after
            // the existing two. The same Entry instance must remain in the group afterwards, and
            // InputText is cleared.
            entry.Text = "  ";
            ((IEntryController)entry).SendCompleted();
            entry.Text = "Sony";
            ((IEntryController)entry).SendCompleted();
            Assert.Equal(new[] { "Apple", "Samsung", "Sony" }, model.InputItems);
            Assert.Equal(new[] { "Apple", "Samsung", "Sony" }, Chips(groups[1]).Select(chip => chip.Text));
            Assert.Same(entry, groups[1].GetVisualTreeDescendants().OfType<Entry>().Single());
            Assert.Equal(string.Empty, model.InputText);

            // Wireless Charging is tapped twice and so ends unselected, which leaves only Touch
            // Screen among the filters. The Search action composes its result from the choice, the
            // input chips and that filter.
            Tap(groups[2], "Wireless Charging");
            Tap(groups[2], "Touch Screen");
            Tap(groups[2], "Wireless Charging");
            Tap(groups[3], "Search");
            Assert.Equal("Tablet of Apple, Samsung, Sony with Touch Screen", results.Text);

            Tap(groups[3], "Clear");
            Assert.Equal(string.Empty, results.Text);
        }

        [Fact]
        public void SwipingTheFrontCardAwayBringsTheNextTransactions()
        {
            var view = Open("Cards", "CardManager");
            var model = Assert.IsType<CardManagerViewModel>(view.BindingContext);
            var layout = view.FindByName<SfCardLayout>("cardLayout");
            var cards = layout.Children.OfType<SfCardView>().ToList();
            // The cards must be bound to TransactionDetails in the same order.
            Assert.Equal(model.TransactionDetails, cards.Select(card => card.BindingContext));
            Assert.Contains("Text=\"Trip to paris\"", PageText.Render(view));

            // A 20-pixel drag leaves the front card at index 0. The 180-pixel drag to the left
            // sends it away and brings the second transaction to the front.
            Swipe(layout, 200, 180);
            Assert.Equal(0, layout.VisibleIndex);
            Swipe(layout, 200, 20);
            Assert.Same(model.SecondCardTransaction, cards[layout.VisibleIndex].BindingContext);

            // A swipe the other way does not send the card off; the last card goes behind the first.
            Swipe(layout, 20, 200);
            Swipe(layout, 200, 20);
            Swipe(layout, 200, 20);
            Assert.Same(model.FirstCardTransaction, cards[layout.VisibleIndex].BindingContext);
        }

        [Fact]
        public void TheRotatorPlaysByItselfAndSwipesGoRoundOnlyWhenLooping()
        {
            var view = Open("Rotator", "GettingStartedDesktop");
            var rotator = view.FindByName<SfRotator>("sfRotator");
            Assert.Equal("rotator_image1.png", Shown(rotator));
            // Waits up to 10 seconds, checking every 100 ms, for autoplay to move off the first
            // image.
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (rotator.SelectedIndex == 0 && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(100);
            }

            view.FindByName<CheckBox>("enableAutoPlay").IsChecked = false;
            Assert.False(rotator.EnableAutoPlay);
            Assert.NotEqual(0, rotator.SelectedIndex);

            // Five right-to-left swipes are more than are needed from a non-zero index. Without
            // looping, the rotator stops at the last image, rotator_image5.png.
            for (var swipe = 0; swipe < 5; swipe++)
            {
                Swipe(rotator, 300, 100);
            }

            Assert.Equal("rotator_image5.png", Shown(rotator));

            // With looping on, one more swipe to the left wraps to the first image, and a swipe to
            // the right wraps back to index 4, the last one.
            view.FindByName<CheckBox>("enableLooping").IsChecked = true;
            Swipe(rotator, 300, 100);
            Assert.Equal("rotator_image1.png", Shown(rotator));
            Swipe(rotator, 100, 300);
            Assert.Equal(4, rotator.SelectedIndex);
        }

        [Fact]
        public void TheRotatorsOptionsSetItsStrip()
        {
            var view = Open("Rotator", "GettingStartedDesktop");
            var rotator = view.FindByName<SfRotator>("sfRotator");

            // Each combo box index must map to the rotator setting asserted below: index 2 gives
            // Left, index 1 gives Dots, and index 0 gives DotsPlacement.None.
            view.FindByName<SfComboBox>("stripPosition").SelectedIndex = 2;
            view.FindByName<SfComboBox>("stripMode").SelectedIndex = 1;
            view.FindByName<SfComboBox>("dotsPlacement").SelectedIndex = 0;

            Assert.Equal(NavigationStripPosition.Left, rotator.NavigationStripPosition);
            Assert.Equal(NavigationStripMode.Dots, rotator.NavigationStripMode);
            Assert.Equal(DotsPlacement.None, rotator.DotPlacement);
            view.FindByName<CheckBox>("enableAutoPlay").IsChecked = false;
        }

        /// <summary>
        /// Each call starts a new host window. IsType fails the test if the opened page is not a
        /// SamplePage, and the sample view inside it is returned.
        /// </summary>
        private static SampleView Open(string control, string sample)
        {
            var window = HostPlatform.Start();
            return Assert.IsType<SamplePage>(HostPlatform.Open(window, control, sample)).Sample;
        }

        private static List<SfChip> Chips(SfChipGroup group) => group.GetVisualTreeDescendants().OfType<SfChip>().ToList();

        private static void Tap(SfChipGroup group, string text) => Chips(group).Single(chip => chip.Text == text).SendTap(new Point(5, 5));

        /// <summary>
        /// A swipe is a press, one move at the midpoint and a release, all at y 100. Its direction
        /// runs from fromX to toX.
        /// </summary>
        private static void Swipe(View view, double fromX, double toX)
        {
            view.SendTouch(PointerActions.Pressed, new Point(fromX, 100));
            view.SendTouch(PointerActions.Moved, new Point((fromX + toX) / 2, 100));
            view.SendTouch(PointerActions.Released, new Point(toX, 100));
        }

        /// <summary>
        /// Names the image shown by reading the model bound to the rotator's single Image child.
        /// Single fails the test if there is not exactly one.
        /// </summary>
        private static string Shown(SfRotator rotator) => ((SampleBrowser.Maui.Rotator.ViewModel.Model)rotator.Children.OfType<Image>().Single().BindingContext).Image;
    }
}
