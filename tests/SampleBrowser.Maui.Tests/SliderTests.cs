using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.Sliders.SfRangeSelector;
using SampleBrowser.Maui.Sliders.VerticalSlider;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Sliders;
using Syncfusion.Maui.Gauges;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    /// <summary>
    /// The slider samples (slider, range slider, vertical sliders, range selector): they open at
    /// their values, and drags and taps delivered to their sliders move the thumbs within the range,
    /// on the step and as the drag behaviour says, and reach the samples' bindings and handlers.
    /// </summary>
    public class SliderTests
    {
        // Every slider is placed on a 300 by 300 frame: a touch at 30 is a tenth of the track.
        private const double Length = 300;

        [Theory]
        [InlineData("SliderStepSample", "SfSlider Minimum=-10 Maximum=10 Value=0 StepSize=5", "SfDateTimeSlider Minimum=01/01/2010 00:00:00 Maximum=01/01/2018 00:00:00 Value=01/01/2014 00:00:00")]
        [InlineData("RangeSliderDefaultSample", "SfRangeSlider Minimum=0 Maximum=100 RangeStart=25 RangeEnd=75", "RangeStart=25 RangeEnd=75 IsEnabled=False")]
        [InlineData("VerticalRangeSliderIntervalSelectionSample", "RangeStart=25 RangeEnd=75 StepSize=25", "RangeStart=01/01/2012 00:00:00 RangeEnd=01/01/2016 00:00:00")]
        [InlineData("VerticalRangeSliderTooltipPositionSample", "SfRangeSlider Minimum=10 Maximum=40 RangeStart=20 RangeEnd=30", "RangeStart=01/01/2000 13:00:00 RangeEnd=01/01/2000 17:00:00")]
        [InlineData("VerticalSliderThumbIconCustomizationSample", "SfSlider #slider Minimum=0 Maximum=10 Value=5 StepSize=1", "Label Text=\"5\"")]
        [InlineData("VerticalSliderLabelCustomizationSample", "SfSlider Minimum=1 Maximum=4 Value=3", "EdgeLabelsPlacement=Default")]
        public void ASampleOpensWithItsSlidersAtTheValuesOfItsMarkupAndViewModel(string sample, string first, string second)
        {
            var text = PageText.Render(HostPlatform.Open(HostPlatform.Start(), "Sliders", sample));

            Assert.Contains(first, text);
            Assert.Contains(second, text);
        }

        [Fact]
        public void EverySliderSampleOpensWithItsThumbsWithinTheirRange()
        {
            foreach (var sample in SampleCatalog.Controls.Single(control => control.Name == "Sliders").Samples)
            {
                var sliders = Sliders<SliderBase>(Open(sample.Name));
                Assert.NotEmpty(sliders);
                Assert.All(sliders.OfType<SfSlider>(), slider => Assert.InRange(slider.Value, slider.Minimum, slider.Maximum));
                Assert.All(sliders.OfType<SfRangeSlider>(), slider => Assert.True(slider.Minimum <= slider.RangeStart && slider.RangeStart <= slider.RangeEnd && slider.RangeEnd <= slider.Maximum));
            }
        }

        [Fact]
        public void DraggingAThumbPastTheMaximumKeepsTheMaximumAndTheThumbLabelAndViewModelFollow()
        {
            var page = Open("VerticalSliderThumbIconCustomizationSample");
            var (text, icon) = (Sliders<SfSlider>(page)[0], Sliders<SfSlider>(page)[1]);
            var model = (ThumbIconViewModel)page.Sample.BindingContext;

            Drag(text, Vertical(150), Vertical(-40));

            Assert.Equal(10, text.Value);
            Assert.Equal("10", Assert.IsType<Label>(text.ThumbIcon.GetVisualTreeDescendants().OfType<Label>().Single()).Text);

            Drag(icon, Vertical(150), Vertical(270));
            Assert.Equal(1, model.Value, 6);

            model.Value = 15;
            Assert.Equal(10, icon.Value);
        }

        [Fact]
        public void ASteppedSliderMovesByItsStepSizeAndADateSliderByItsStepDuration()
        {
            var page = Open("SliderStepSample");
            var numeric = Sliders<SfSlider>(page).Single();
            var date = Sliders<SfDateTimeSlider>(page).Single();

            Drag(numeric, Horizontal(150), Horizontal(200));
            Assert.Equal(5, numeric.Value);
            Drag(numeric, Horizontal(200), Horizontal(140));
            Assert.Equal(0, numeric.Value);

            // A tenth of 2010 to 2018 is October 2010: of the two-year steps from 2010, 2010 is nearest.
            Drag(date, Horizontal(150), Horizontal(30));
            Assert.Equal(new DateTime(2010, 1, 1), date.Value);
            Drag(date, Horizontal(30), Horizontal(100), Horizontal(Length + 50));
            Assert.Equal(new DateTime(2018, 1, 1), date.Value);
        }

        [Fact]
        public void ARangeSliderDragsItsNearestThumbItsRangeOrBothAsItsDragBehaviorSays()
        {
            var sliders = Sliders<SfRangeSlider>(Open("VerticalRangeSliderDragModeSample"));
            var (onThumb, betweenThumbs, both) = (sliders[0], sliders[1], sliders[2]);

            // On thumb: the nearest thumb goes to the touch and stops at the other thumb.
            Drag(onThumb, Vertical(180), Vertical(30));
            Assert.Equal((75d, 75d), Range(onThumb));
            Drag(onThumb, Vertical(60), Vertical(45));
            Assert.Equal((75d, 85d), Range(onThumb));

            // Between thumbs: a drag between them moves the range, which keeps its width on the
            // track; a touch outside it moves nothing.
            Drag(betweenThumbs, Vertical(150), Vertical(120));
            Assert.Equal((35d, 85d), Range(betweenThumbs));
            Drag(betweenThumbs, Vertical(150), Vertical(-100));
            Assert.Equal((50d, 100d), Range(betweenThumbs));
            Drag(betweenThumbs, Vertical(270), Vertical(290));
            Assert.Equal((50d, 100d), Range(betweenThumbs));

            // Both: a thumb by a drag on it, the range by a drag between.
            Drag(both, Vertical(75), Vertical(30));
            Assert.Equal((25d, 90d), Range(both));
            Drag(both, Vertical(150), Vertical(180));
            Assert.Equal((15d, 80d), Range(both));
        }

        [Fact]
        public void TappingATrackBetweenTwoTicksSelectsThatIntervalAndADragStillMovesAThumb()
        {
            var page = Open("VerticalRangeSliderIntervalSelectionSample");
            var numeric = Sliders<SfRangeSlider>(page).Single();
            var date = Sliders<SfDateTimeRangeSlider>(page).Single();

            Drag(numeric, Vertical(120));
            Assert.Equal((50d, 75d), Range(numeric));
            Drag(date, Vertical(290));
            Assert.Equal((new DateTime(2010, 1, 1), new DateTime(2012, 1, 1)), (date.RangeStart, date.RangeEnd));

            Drag(numeric, Vertical(75), Vertical(20));
            Assert.Equal((50d, 100d), Range(numeric));
        }

        [Fact]
        public void TheEdgeLabelsCheckBoxRecreatesTheLabelsThatTheHandlersNameAndARatingColoursItsSlider()
        {
            var page = Open("VerticalSliderLabelCustomizationSample");
            var (rating, tile) = (Sliders<SfSlider>(page)[0], Sliders<SfSlider>(page)[1]);
            var (ratingLabels, tileLabels) = (Labels(rating), Labels(tile));

            page.Sample.GetVisualTreeDescendants().OfType<CheckBox>().Single().IsChecked = true;

            Assert.Equal(SliderEdgeLabelsPlacement.Inside, rating.EdgeLabelsPlacement);
            Assert.Equal(new[] { "Poor", "Average", "Good", "Excellent" }, ratingLabels);
            Assert.Equal(new[] { "2x3", "4x6", "5x7", "8x10" }, tileLabels);

            var model = (VerticalSliderLabelCustomizationSampleViewModel)page.Sample.BindingContext;
            Drag(rating, Vertical(150), Vertical(290));
            Assert.Equal(1, model.Value);
            Assert.Equal(Color.FromArgb("#F44336"), ((SolidColorBrush)rating.TrackStyle.ActiveFill).Color);
            Assert.Equal(Color.FromArgb("#F44336"), ((SolidColorBrush)rating.ThumbStyle.Fill).Color);
            Assert.Equal(Color.FromArgb("#F44336").WithAlpha(0.24f), ((SolidColorBrush)rating.ThumbOverlayStyle.Fill).Color);
        }

        [Fact]
        public void TheInversedAndTooltipCheckBoxesReachEverySliderOfTheirSample()
        {
            var page = Open("RangeSliderDividerLabelTickSample");
            page.Sample.GetVisualTreeDescendants().OfType<CheckBox>().Single().IsChecked = true;
            var sliders = Sliders<SfRangeSlider>(page);
            Assert.All(sliders, slider => Assert.True(slider.IsInversed));

            // Inversed, the maximum is at the start of the track.
            Drag(sliders[0], Horizontal(30));
            Assert.Equal((25d, 90d), Range(sliders[0]));

            page = Open("SliderDateIntervalSample");
            page.Sample.GetVisualTreeDescendants().OfType<CheckBox>().Single().IsChecked = true;
            Assert.All(Sliders<SfDateTimeSlider>(page), slider => Assert.True(slider.Tooltip.ShowAlways));
        }

        [Fact]
        public void ADisabledSliderIgnoresDrags()
        {
            var disabled = Sliders<SfSlider>(Open("SliderDefaultSample"))[1];

            Drag(disabled, Horizontal(0), Horizontal(Length));

            Assert.Equal(50, disabled.Value);
        }

        [Fact]
        public void TheSelectedYearsGiveTheAverageInflationRateShown()
        {
            var page = Open("RangeSelectorDefaultSample");
            var selector = Sliders<SfDateTimeRangeSelector>(page).Single();
            Assert.Contains("Average rate  :  3.18%", Texts(page));

            // The start thumb (2004, two ninths of 2002 to 2011) is dragged to the track's start.
            Drag(selector, Horizontal(66), Horizontal(-20));

            Assert.Equal(new DateTime(2002, 1, 1), selector.RangeStart);
            Assert.Equal(new DateTime(2002, 1, 1), ((RangeSelectorDefaultSampleViewModel)page.Sample.BindingContext).RangeStart);
            Assert.Contains("Average rate  :  2.83%", Texts(page));
        }

        [Fact]
        public void TheSelectedDaysAreWholeDaysWhoseColumnsAreMarkedAndWhoseDataIsTotalled()
        {
            var page = Open("RangeSelectorSelectionSample");
            var selector = Sliders<SfDateTimeRangeSelector>(page).Single();
            var columns = page.GetVisualTreeDescendants().OfType<ColumnSeries>().Single();
            Assert.Contains("Total data usage : 29.3GB", Texts(page));

            // The end thumb (April 22, seven tenths of April) goes to 16 days from April 1.
            Drag(selector, Horizontal(210), Horizontal(Length), Horizontal(160));

            Assert.Equal(new DateTime(2019, 4, 17), selector.RangeEnd);
            Assert.Contains("Total data usage : 16.3GB", Texts(page));
            var marked = columns.PaletteBrushes!.Select(brush => ((SolidColorBrush)brush).Color.Equals(Color.FromArgb("#614570"))).ToList();
            Assert.Equal(Enumerable.Range(1, 30).Select(day => day >= 8 && day < 17), marked);
        }

        [Fact]
        public void TheZoomingSelectorMovesItsRangeWhenTheDragEndsAndTheTopChartShowsItWithTooltips()
        {
            var page = Open("RangeSelectorZoomingSample");
            var selector = Sliders<SfDateTimeRangeSelector>(page).Single();
            var chart = (SfCartesianChart)page.Sample.FindByName("tooltipChart");
            var axis = (DateTimeAxis)chart.XAxes[0];
            ((IView)chart).Arrange(new Rect(0, 0, Length, Length));

            // Within the chart's margins July 1 lies 61 of the 123 days from May 1 across its 284
            // wide plot, and its rate 0.876 lies near the top of the rates' 0 to 0.958.
            chart.SendTap(new Point(141, 26));
            Assert.Contains("Jul 01 :", Texts(chart));
            Assert.Contains(" 0.876", Texts(chart));

            // A drag between the thumbs moves the range by a tenth of the year, once it ends.
            selector.SendTouch(PointerActions.Pressed, Horizontal(150));
            selector.SendTouch(PointerActions.Moved, Horizontal(180));
            Assert.Equal(new DateTime(2017, 5, 1), selector.RangeStart);
            selector.SendTouch(PointerActions.Released, Horizontal(180));

            Assert.Equal(new DateTime(2017, 6, 6, 12, 0, 0), selector.RangeStart, TimeSpan.FromSeconds(1));
            Assert.Equal(new DateTime(2017, 10, 7, 12, 0, 0), selector.RangeEnd, TimeSpan.FromSeconds(1));
            Assert.Equal((selector.RangeStart, selector.RangeEnd), (axis.Minimum, axis.Maximum));
        }

        private static SamplePage Open(string sample)
        {
            return Assert.IsType<SamplePage>(HostPlatform.Open(HostPlatform.Start(), "Sliders", sample));
        }

        private static List<T> Sliders<T>(Page page)
            where T : SliderBase
        {
            var sliders = page.GetVisualTreeDescendants().OfType<T>().ToList();
            foreach (var slider in sliders)
            {
                ((IView)slider).Arrange(new Rect(0, 0, Length, Length));
            }

            return sliders;
        }

        private static List<string> Texts(Element element) => element.GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text).ToList();

        // The texts of the labels the slider creates from now on, after its handlers ran.
        private static List<string> Labels(SliderBase slider)
        {
            var texts = new List<string>();
            slider.LabelCreated += (sender, e) => texts.Add(e.Text);
            return texts;
        }

        // A free thumb's value, without the last digits' rounding error.
        private static (double Start, double End) Range(SfRangeSlider slider) => (Math.Round(slider.RangeStart, 9), Math.Round(slider.RangeEnd, 9));

        private static Point Horizontal(double along) => new Point(along, 0);

        private static Point Vertical(double fromTop) => new Point(0, fromTop);

        // A press at the first point, moves through the others and a release at the last.
        private static void Drag(SliderBase slider, params Point[] points)
        {
            slider.SendTouch(PointerActions.Pressed, points[0]);
            foreach (var point in points.Skip(1))
            {
                slider.SendTouch(PointerActions.Moved, point);
            }

            slider.SendTouch(PointerActions.Released, points[^1]);
        }
    }

    /// <summary>
    /// The radial slider sample: gauges whose interactive pointers a drag round the gauge moves,
    /// with the labels and range pointers following, and a step of more than 20 refused.
    /// </summary>
    public class RadialSliderTests
    {
        [Fact]
        public void DraggingAMarkerRoundItsGaugeMovesItsLabelAndBandAndAJumpAcrossTheTopIsRefused()
        {
            var sample = Assert.IsType<SamplePage>(HostPlatform.Open(HostPlatform.Start(), "RadialSliders", "StylesRadialSlider")).Sample;
            var marker = sample.FindByName<ShapePointer>("styleMarker1");
            var gauge = (SfRadialGauge)marker.Parent.Parent;
            var band = ((RadialAxis)marker.Parent).Pointers.OfType<RangePointer>().Single();
            Assert.Equal(30, band.Value);

            // The axis runs clockwise from the top, all the way round: 30 lies at 18 degrees, 45 at 72.
            Drag(gauge, At(18), At(72));
            Assert.Equal(45, marker.Value, 6);
            Assert.Equal(45, band.Value, 6);
            Assert.Equal("45%", sample.FindByName<Label>("styleAnnotationLabel1").Text);

            // From 45 to 90 at once, and from 90 on past the maximum to 5, are each more than 20.
            Drag(gauge, At(72), At(234));
            Assert.Equal(45, marker.Value, 6);

            var needle = sample.FindByName<NeedlePointer>("styleMarker6");
            Drag((SfRadialGauge)needle.Parent.Parent, At(18), At(36), At(54), At(72), At(90), At(108), At(126), At(144), At(162), At(180), At(198), At(216), At(234), At(252), At(261), At(280));
            Assert.Equal(97.5, needle.Value, 6);
            Assert.Equal("98", sample.FindByName<Label>("styleAnnotationLabel6").Text);
            Assert.Equal(97.5, sample.FindByName<RangePointer>("styleRangePointer6").Value, 6);
        }

        // The point at an angle, clockwise from three o'clock, ten from the gauge's centre.
        private static Point At(double degrees) => new Point(10 * Math.Cos(degrees * Math.PI / 180), 10 * Math.Sin(degrees * Math.PI / 180));

        private static void Drag(SfRadialGauge gauge, params Point[] points)
        {
            ((IView)gauge).Arrange(new Rect(0, 0, 300, 300));
            var centre = new Size(gauge.Width / 2, gauge.Height / 2);
            gauge.SendTouch(PointerActions.Pressed, points[0] + centre);
            foreach (var point in points.Skip(1))
            {
                gauge.SendTouch(PointerActions.Moved, point + centre);
            }

            gauge.SendTouch(PointerActions.Released, points[^1] + centre);
        }
    }
}
