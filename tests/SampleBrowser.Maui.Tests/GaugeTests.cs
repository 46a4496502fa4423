/*
 * Opens the gauge samples through the host platform and checks what they show: radial needles and
 * labels, the linear battery, range, shape pointer, ticks, labels and track gauges, and the
 * digital clock gauges. Each test opens a sample with Open, finds controls by name or by walking
 * the visual tree, changes a property or sends a tap, and asserts on the resulting gauge state.
 * Gauges, Texts and Describe reduce linear gauges to comparable values, so an orientation switch
 * can be checked to leave everything else unchanged. The digital clock test polls against a
 * deadline and then reads all gauges inside one lock on the dispatcher's Gate.
 */
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Gauges.SfDigitalGauge;
using SampleBrowser.Maui.Gauges.SfLinearGauge;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Gauges;
using Syncfusion.Maui.Sliders;
using Xunit;
using DigitalGauge = Syncfusion.Maui.Gauges.SfDigitalGauge;
using LinearGauge = Syncfusion.Maui.Gauges.SfLinearGauge;

namespace SampleBrowser.Maui.Tests
{
    /// <summary>
    /// Every test opens its own sample, so no gauge state carries over from one test to the next.
    /// </summary>
    public class GaugeTests
    {
        [Fact]
        public void TheRadialGaugesOpenWithTheirNeedlesAtTheirValuesAndTheirAxesLabelled()
        {
            // The default view has a single axis with one needle at 70. Its labels run from 0 to
            // 100 in steps of 10, so Range(0, 11) times 10 yields the eleven expected texts "0" to
            // "100".
            var axis = Open("DefaultView").FindByName<SfRadialGauge>("defaultViewGauge").Axes.Single();
            Assert.Equal(70, Assert.IsType<NeedlePointer>(axis.Pointers.Single()).Value);
            Assert.Equal(Enumerable.Range(0, 11).Select(step => (step * 10).ToString()), axis.VisibleLabels.Select(label => label.Text));

            var custom = Open("CustomScale").FindByName<SfRadialGauge>("customScaleGauge").Axes.Single();
            // The custom scale carries two pointers that both sit at 60. Its labels are uneven (0,
            // 10, 30, 60, 100, 150), so the scale is not laid out on a fixed interval.
            Assert.Equal(new double[] { 60, 60 }, custom.Pointers.Select(pointer => pointer.Value));
            Assert.Equal(new[] { "0", "10", "30", "60", "100", "150" }, custom.VisibleLabels.Select(label => label.Text));
        }

        [Fact]
        public void TheBatteryOpensWithItsBodyThreeChargedCellsAndItsTerminalInPlace()
        {
            // The charge text is searched among all labels in the sample, not only inside the
            // gauge.
            var sample = Open("BatteryIndicator");
            var gauge = sample.FindByName<LinearGauge>("batteryIndicatorGauge");

            Assert.Contains(sample.GetVisualTreeDescendants().OfType<Label>(), label => label.Text == "Charged: 75%");
            // The marker values must come in this order. A marker at 160 means the axis reaches at
            // least 160, and a marker at -50 means the minimum is at or below -50;
            // APointerStaysWithinItsAxisWhateverValueItIsGiven builds on both.
            Assert.Equal(new double[] { 50, -50, 0, 50, 160 }, gauge.MarkerPointers.Select(pointer => pointer.Value));
            // Only content pointers whose content is a round rectangle filled with this exact
            // colour count as charged cells. A fill that is not a SolidColorBrush gives null
            // through the "as" cast and is left out.
            var cells = gauge.MarkerPointers.Cast<LinearContentPointer>().Select(pointer => pointer.Content).OfType<Microsoft.Maui.Controls.Shapes.RoundRectangle>()
                .Where(shape => (shape.Fill as SolidColorBrush)?.Color.ToArgbHex() == "#66BA6A");
            Assert.Equal(3, cells.Count());
        }

        /// <summary>
        /// Each row gives the sample name and the view types expected for the horizontal and the
        /// vertical choice.
        /// </summary>
        [Theory]
        [InlineData("LinearGaugeRange", typeof(LinearGaugeRangeHorizontal), typeof(LinearGaugeRangeVertical))]
        [InlineData("LinearGaugeShapePointer", typeof(LinearGaugeShapePointerHorizontal), typeof(LinearGaugeShapePointerVertical))]
        [InlineData("LinearGaugeTicks", typeof(LinearGaugeTicksHorizontal), typeof(LinearGaugeTicksVertical))]
        public void PickingVerticalOrHorizontalShowsTheGaugesThatWay(string name, Type horizontal, Type vertical)
        {
            var sample = Open(name);
            var segments = sample.FindByName<SfSegmentedControl>("segmentedControl");
            var content = sample.FindByName<ContentView>("contentView");
            // Each gauge is described before the switch, so the vertical view can be shown to
            // carry the same ticks, pointers and ranges.
            var shown = Gauges(content.Content).Select(Describe).ToList();
            Assert.IsType(horizontal, content.Content);
            // A non-empty list keeps the equality check after the switch from passing on two empty
            // sequences.
            Assert.NotEmpty(shown);

            // Index 1 is vertical. The content view's child is replaced by another view type,
            // which is why the type is checked and not only the orientation.
            segments.SelectedIndex = 1;
            Assert.IsType(vertical, content.Content);
            Assert.All(Gauges(content.Content), gauge => Assert.Equal(GaugeOrientation.Vertical, gauge.Orientation));
            // The descriptions are compared in visual tree order, so the vertical view must list
            // its gauges in the same order as the horizontal one.
            Assert.Equal(shown, Gauges(content.Content).Select(Describe));

            // Going back to index 0 must bring the horizontal view type back again.
            segments.SelectedIndex = 0;
            Assert.IsType(horizontal, content.Content);
        }

        [Fact]
        public void TappingVerticalOnTheLaidOutPageShowsTheVerticalGauge()
        {
            // This test keeps the window so it can be laid out. Layout gives the segmented control
            // a real width and height, and the tap point below is derived from them.
            var window = HostPlatform.Start();
            var sample = Assert.IsType<SamplePage>(HostPlatform.Open(window, "Gauges", "LinearGaugeRange")).Sample;
            HostPlatform.Layout(window);
            var segments = sample.FindByName<SfSegmentedControl>("segmentedControl");

            // The two segments share the control's width: "Vertical" is its right half.
            segments.SendTap(new Point(segments.Width * 3 / 4, segments.Height / 2));

            // With a 200-wide control, for example, the tap lands at x = 150, inside the
            // right-hand segment.
            Assert.IsType<LinearGaugeRangeVertical>(sample.FindByName<ContentView>("contentView").Content);
        }

        [Fact]
        public void ASegmentOtherThanTheTwoKeepsTheGaugesShown()
        {
            var sample = Open("LinearGaugeTicks");
            var content = sample.FindByName<ContentView>("contentView");
            var shown = content.Content;

            // Index 2 is neither of the two orientations, so the content must stay the very same
            // instance.
            sample.FindByName<SfSegmentedControl>("segmentedControl").SelectedIndex = 2;

            Assert.Same(shown, content.Content);
        }

        [Fact]
        public void TheLabelHandlersPrefixPricesAndNameTheDeliveryStages()
        {
            // The labels sample holds four linear gauges. Index 0 formats its labels as prices and
            // index 2 names delivery stages.
            var gauges = Gauges(LabelsView()).ToList();

            Assert.Equal(new[] { "$5", "$10", "$15", "$20" }, Texts(gauges[0]));
            Assert.Equal(new[] { "Ordered", "Packed", "Shipped", "Delivered" }, Texts(gauges[2]));
            // Only the label texts are replaced. The label values stay the numbers 5 to 20.
            Assert.Equal(new[] { 5d, 10, 15, 20 }, gauges[2].VisibleLabels.Select(label => label.Value));

            // A standalone gauge with its own range 0 to 30 still gets the four stage names, so
            // the naming belongs to the gauge type and not to the sample page.
            var stages = new LinearGaugeTextLabels { Minimum = 0, Maximum = 30 };
            // Wrapping the gauge in a ContentView gives it a parent. Only that side effect is
            // kept; the view itself is discarded.
            _ = new ContentView { Content = stages };
            Assert.Equal(new[] { "Ordered", "Packed", "Shipped", "Delivered" }, Texts(stages));
        }

        [Fact]
        public void TheGaugesListTheLabelsAndTrackSamplesAndEachOpensWithItsGauges()
        {
            // The category page lists its samples as buttons, so both entries must appear among
            // the button texts.
            var entries = HostPlatform.Open(HostPlatform.Start(), "Gauges").GetVisualTreeDescendants().OfType<Button>().Select(button => button.Text);
            Assert.Contains("LinearGaugeLabels", entries);
            Assert.Contains("LinearGaugeTrack", entries);

            Assert.Equal(4, Gauges(LabelsView()).Count());

            // The track sample's content must be the horizontal track view, and it holds four
            // gauges.
            var track = Gauges(Assert.IsType<LinearGaugeTrackHorizontal>(Open("LinearGaugeTrack").Content)).ToList();
            Assert.Equal(4, track.Count);
            // The third track gauge runs inversed and has a single bar pointer at 70.
            Assert.True(track[2].IsInversed);
            Assert.Equal(70, track[2].BarPointers.Single().Value);
        }

        [Fact]
        public void AStageGaugeGivenAnotherRangeNamesOnlyTheStagesItStillShows()
        {
            // The third gauge of the labels sample is the stage gauge.
            var stages = Gauges(LabelsView()).ElementAt(2);

            stages.Maximum = 25;

            // Raising the maximum to 25 adds a label that has no stage name. It stays plain "25",
            // so names go only to the four stage values.
            Assert.Equal(new[] { "Ordered", "Packed", "Shipped", "Delivered", "25" }, Texts(stages));
        }

        [Fact]
        public void APointerStaysWithinItsAxisWhateverValueItIsGiven()
        {
            var needle = Open("DefaultView").FindByName<NeedlePointer>("defaultViewAxisNeedlePointer");
            // The needle is clamped to the axis range 0 to 100: 140 becomes 100 and -5 becomes 0.
            needle.Value = 140;
            Assert.Equal(100, needle.Value);
            needle.Value = -5;
            Assert.Equal(0, needle.Value);

            var battery = Open("BatteryIndicator").FindByName<LinearGauge>("batteryIndicatorGauge");
            // Lowering the maximum to 100 pulls only the marker at 160 down to 100. The marker at
            // -50 stays where it is, so the minimum is still at or below it.
            battery.Maximum = 100;
            Assert.Equal(new double[] { 50, -50, 0, 50, 100 }, battery.MarkerPointers.Select(pointer => pointer.Value));
        }

        [Theory]
        [InlineData("GettingStartedMobileUI")]
        [InlineData("GettingStartedDesktopUI")]
        public void TheDigitalGaugesShowTheTimeAndMoveOnWithTheClock(string name)
        {
            // Both layouts show four gauges, one for each character type, in this order.
            var gauges = Digital(Open(name));
            Assert.Equal(
                new[] { DigitalGaugeCharacterType.SevenSegment, DigitalGaugeCharacterType.FourteenSegment, DigitalGaugeCharacterType.SixteenSegment, DigitalGaugeCharacterType.EightCrossEightDotMatrix },
                gauges.Select(gauge => gauge.CharacterType));
            var first = gauges[0].Text;
            // The first gauge's text must parse as hours, minutes and seconds. Its distance from
            // the current time of day, made absolute by Duration, must be at most two seconds.
            Assert.True(TimeSpan.TryParseExact(first, "hh\\:mm\\:ss", null, out var shown));
            Assert.InRange((DateTime.Now.TimeOfDay - shown).Duration(), TimeSpan.Zero, TimeSpan.FromSeconds(2));

            // The loop polls every 50 ms for up to three seconds, waiting for the first gauge's
            // text to change.
            var deadline = DateTime.Now.AddSeconds(3);
            while (gauges[0].Text == first && DateTime.Now < deadline)
            {
                Thread.Sleep(50);
            }

            // All gauges are compared while the dispatcher's Gate is locked, so they must agree on
            // one reading of the new time.
            lock (HostDispatcherProvider.Dispatcher.Gate)
            {
                Assert.NotEqual(first, gauges[0].Text);
                Assert.All(gauges, gauge => Assert.Equal(gauges[0].Text, gauge.Text));
            }
        }

        [Theory]
        [InlineData("GettingStartedMobileUI")]
        [InlineData("GettingStartedDesktopUI")]
        public void TheSlidersReshapeEveryGauge(string name)
        {
            var sample = Open(name);
            var gauges = Digital(sample);
            var width = sample.FindByName<SfSlider>("characterWidth");
            var alpha = sample.FindByName<SfSlider>("disabledSegmentAlpha");

            // Each slider must update both the view model and every gauge bound to it.
            width.Value = 30;
            alpha.Value = 0.5;
            Assert.Equal((30d, 0.5), (((ViewModel)sample.BindingContext).CharacterWidth, ((ViewModel)sample.BindingContext).DisabledSegmentAlpha));
            Assert.All(gauges, gauge => Assert.Equal((30d, 0.5), (gauge.CharacterWidth, gauge.DisabledSegmentAlpha)));
        }

        [Fact]
        public void TappingASwatchColoursTheLitOrUnlitSegments()
        {
            var sample = Open("GettingStartedMobileUI");
            var gauges = Digital(sample);
            var model = (ViewModel)sample.BindingContext;
            // At start every gauge uses the first entry of both palettes, for lit and for unlit
            // segments.
            Assert.All(gauges, gauge => Assert.Equal((model.StrokeColors[0], model.DisabledStrokeColors[0]), (gauge.CharacterStroke, gauge.DisabledSegmentStroke)));

            // Swatch names count from one, so segmentStrokeColor3 selects StrokeColors[2]. The tap
            // changes only the lit stroke.
            HostPlatform.Tap(sample.FindByName<Border>("segmentStrokeColor3"));
            Assert.All(gauges, gauge => Assert.Equal((model.StrokeColors[2], model.DisabledStrokeColors[0]), (gauge.CharacterStroke, gauge.DisabledSegmentStroke)));

            // disabledSegmentStrokeColor5 selects DisabledStrokeColors[4], and the lit stroke
            // picked before is kept.
            HostPlatform.Tap(sample.FindByName<Border>("disabledSegmentStrokeColor5"));
            Assert.All(gauges, gauge => Assert.Equal((model.StrokeColors[2], model.DisabledStrokeColors[4]), (gauge.CharacterStroke, gauge.DisabledSegmentStroke)));
        }

        /// <summary>
        /// Starts the host and opens the named sample from the Gauges category. The page must be a
        /// SamplePage; its Sample is the view the tests work on.
        /// </summary>
        private static SampleView Open(string sample)
        {
            var window = HostPlatform.Start();
            return Assert.IsType<SamplePage>(HostPlatform.Open(window, "Gauges", sample)).Sample;
        }

        /// <summary>
        /// The labels sample's content must be its horizontal view, otherwise the test fails here.
        /// </summary>
        private static LinearGaugeLabelsHorizontal LabelsView() => Assert.IsType<LinearGaugeLabelsHorizontal>(Open("LinearGaugeLabels").Content);

        private static IEnumerable<LinearGauge> Gauges(View view) => view.GetVisualTreeDescendants().OfType<LinearGauge>();

        private static List<DigitalGauge> Digital(SampleView sample) => sample.GetVisualTreeDescendants().OfType<DigitalGauge>().ToList();

        /// <summary>
        /// Gives the texts of the labels currently visible, in order.
        /// </summary>
        private static IEnumerable<string> Texts(LinearGauge gauge) => gauge.VisibleLabels.Select(label => label.Text);

        /// <summary>
        /// Flattens a gauge's settings into one string: tick position and offset, mirroring, bar
        /// values, shape pointers as type@value, and for each range its type, span, widths,
        /// gradient stop count and child label text. Orientation is not part of it, so a horizontal
        /// gauge and a vertical one compare equal when everything else matches.
        /// </summary>
        private static string Describe(LinearGauge gauge)
        {
            return string.Join(" ", gauge.TickPosition, gauge.TickOffset, gauge.IsMirrored, string.Join(",", gauge.BarPointers.Select(pointer => pointer.Value)),
                string.Join(",", gauge.MarkerPointers.OfType<LinearShapePointer>().Select(pointer => $"{pointer.ShapeType}@{pointer.Value}")),
                string.Join(",", gauge.Ranges.Select(range => $"{range.GetType().Name}:{range.StartValue}-{range.EndValue}/{range.StartWidth},{range.MidWidth},{range.EndWidth}/{range.GradientStops.Count}/{(range.Child as Label)?.Text}")));
        }
    }
}
