/*
 * Opens chart samples through the host platform and drives them as a user would: taps, long
 * presses and legend taps at coordinates worked out from a fixed arranged size and the axis
 * ranges. Each test then checks series binding, tooltips, trackball labels, plot bands, the
 * doughnut's centre view or the live fast line. Every test goes through Open, which starts a host
 * window and returns the sample page with its single chart. The private helpers read the chart's
 * child views: a tooltip is the child whose BindingContext is a TooltipInfo, the legend is the
 * single HorizontalStackLayout, and the trackball view is the last child. Arrange must run before
 * any tap, or the pixel positions used in the assertions would not map to data points.
 */
using SampleBrowser.Maui.CartesianChart.SfCartesianChart;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Inputs;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Each row gives the expected series as "Label:ItemCount" pairs joined by '|', in series
        /// order; an empty label means the series has no Label, so ":11|:11" means two unlabelled
        /// series of 11 items each.
        /// </summary>
        [Theory]
        [InlineData("CartesianChart", "CartesianLegend", "Truck:6|Car:6|Bus:6|Motorcycle:6")]
        [InlineData("CartesianChart", "CartesianTooltip", "Germany:14|Mexico:14")]
        [InlineData("CartesianChart", "CartesianTrackball", "Thomas:8|Andrew:8|Hayden:8")]
        [InlineData("CartesianChart", "Column_WidthCustomization", "Gold:5|Silver:5|Bronze:5")]
        [InlineData("CartesianChart", "FastLineChart", ":100000")]
        [InlineData("CartesianChart", "HorizontalPlotBand", ":12")]
        [InlineData("CartesianChart", "LogarithmicAxisChart", ":11|:11")]
        [InlineData("CartesianChart", "StackedArea100Chart", "Peru:11|Canada:11|Ethiopia:11|Mali:11")]
        [InlineData("CartesianChart", "StackedAreaChart", "Organic:5|Fairtrade:5|Veg Alternatives:5|Others:5")]
        [InlineData("CartesianChart", "StackedLine100Chart", "O+:6|A+:6|B+:6|Others:6")]
        [InlineData("CartesianChart", "StackedLineChart", "UK:6|US:6|Cameroon:6|China:6")]
        [InlineData("CircularChart", "CenterElevation", ":5")]
        public void EachSampleOpensWithItsSeriesBoundToItsViewModelsData(string control, string sample, string series)
        {
            var (_, chart) = Open<ChartBase>(control, sample);

            // ItemsSource is cast to IList to count it, so every series here must be bound to a
            // list; the order of the labels must match the order of chart.Series.
            Assert.Equal(series.Split('|'), chart.Series.Select(s => s.Label + ":" + ((System.Collections.IList)s.ItemsSource!).Count));
            // When the chart has no BindingContext, the ?? compares each series' context with
            // itself and always passes; otherwise every series must share the chart's context.
            Assert.All(chart.Series, s => Assert.Same(chart.BindingContext ?? s.BindingContext, s.BindingContext));
            // ChartValue throws on an empty ItemsSource or on a YBindingPath that names no
            // property, so this also checks that each path resolves on the first item.
            Assert.All(chart.Series, s => Assert.NotNull(ChartValue(s, 0)));
        }

        [Fact]
        public void ThePlotBandComboBoxSwitchesTheTemperatureAxisBands()
        {
            var (page, chart) = Open<SfCartesianChart>("CartesianChart", "HorizontalPlotBand");
            var viewModel = (PlotBandViewModel)chart.BindingContext;
            var axis = (NumericalAxis)chart.YAxes[0];
            // The sample has exactly one combo box, and it picks the band style.
            var comboBox = page.GetVisualTreeDescendants().OfType<SfComboBox>().Single();
            Assert.Same(viewModel.NumericalPlotBandFillCollection, axis.PlotBands);

            // Index 1 selects the line bands: each has Start equal to End, and the axis gets an
            // end offset of 5.
            comboBox.SelectedIndex = 1;
            Assert.Same(viewModel.NumericalPlotBandLineCollection, axis.PlotBands);
            Assert.Equal(5, axis.PlotOffsetEnd);
            Assert.All(axis.PlotBands!.Cast<NumericalPlotBand>(), band => Assert.Equal(band.Start, band.End));

            // Indices 2 and 3 both show the segment bands, so the same collection is expected
            // twice.
            comboBox.SelectedIndex = 2;
            Assert.Same(viewModel.SegmentPlotBandCollection, axis.PlotBands);

            comboBox.SelectedIndex = 3;
            Assert.Same(viewModel.SegmentPlotBandCollection, axis.PlotBands);

            // Going back to index 0 must restore the fill bands, not just switch the first time.
            comboBox.SelectedIndex = 0;
            Assert.Same(viewModel.NumericalPlotBandFillCollection, axis.PlotBands);
        }

        [Fact]
        public void TheTrackballLabelsFollowTheModeChosenAndTheLabelTemplateSwitch()
        {
            var (page, chart) = Open<SfCartesianChart>("CartesianChart", "CartesianTrackball");
            // At 700 wide the yearly points sit 100 apart, so x 305 and x 295 fall on 2018 and x
            // 410 falls on 2019.
            chart.Arrange(new Rect(0, 0, 700, 450));
            var comboBox = page.GetVisualTreeDescendants().OfType<SfComboBox>().Single();
            var templateSwitch = page.GetVisualTreeDescendants().OfType<SfSwitch>().Single();

            // The points sit 100 apart, one a year from 2015; 2018's Thomas 64, Andrew 60, Hayden 39.
            Assert.Equal(new[] { "64M", "60M", "39M" }, LongPress(chart, new Point(305, 100)));
            // The trackball view added by the long press is the chart's last child; its labels
            // must match the labels reported by the event.
            Assert.Equal(new[] { "64M", "60M", "39M" }, TrackballTexts(chart));

            // Index 2 groups all points into one label, and the label-template switch is disabled
            // in that mode.
            comboBox.SelectedIndex = 2;
            Assert.Equal(LabelDisplayMode.GroupAllPoints, chart.TrackballBehavior!.DisplayMode);
            Assert.False(templateSwitch.IsEnabled);
            Assert.Equal(new[] { "Thomas :  64M", "Andrew :  60M", "Hayden :  39M" }, LongPress(chart, new Point(295, 300)));
            // In group mode the event still reports one label per series, but the view shows a
            // single label with the three lines joined by Environment.NewLine.
            Assert.Equal(new[] { "Thomas :  64M" + Environment.NewLine + "Andrew :  60M" + Environment.NewLine + "Hayden :  39M" }, TrackballTexts(chart));

            // The nearest point only: Andrew's 60 of 2018 sits at 450 * (1 - 60 / 90) = 150.
            comboBox.SelectedIndex = 1;
            // Leaving group mode enables the template switch again; y 152 is nearest to Andrew's
            // 150, so only his label is reported.
            Assert.True(templateSwitch.IsEnabled);
            Assert.Equal(new[] { "60M" }, LongPress(chart, new Point(298, 152)));

            comboBox.SelectedIndex = 0;
            // Turning the switch on gives every series the chart's "trackballLabelTemplate"
            // resource. The event then reports bare values such as "75", while the template shows
            // the name and the "M" value as separate labels.
            templateSwitch.IsOn = true;
            Assert.All(chart.Series.Cast<CartesianSeries>(), series => Assert.Same(chart.Resources["trackballLabelTemplate"], series.TrackballLabelTemplate));
            Assert.Equal(new[] { "75", "65", "46" }, LongPress(chart, new Point(410, 100)));
            Assert.Equal(new[] { "Thomas:", "75M", "Andrew:", "65M", "Hayden:", "46M" }, TrackballTexts(chart));

            // Turning it off sets each series' template back to null.
            templateSwitch.IsOn = false;
            Assert.All(chart.Series.Cast<CartesianSeries>(), series => Assert.Null(series.TrackballLabelTemplate));
        }

        [Fact]
        public void ColumnsShareTheirCategoryByWidthAndSpacingAndATapShowsTheColumnsTooltip()
        {
            var (page, chart) = Open<SfCartesianChart>("CartesianChart", "Column_WidthCustomization");
            // At 500 wide the first category, Norway, spans 0 to 100; y 300 and y 390 lie inside
            // the bars, which start from the bottom.
            chart.Arrange(new Rect(0, 0, 500, 400));

            // Norway's place spans 0 to 100: its three columns take 0.8 of it, each leaving 0.2 of
            // its own share empty, so gold spans 12.7 to 34, silver 39.3 to 60.7, bronze 66 to 87.3.
            Assert.Equal("16", Tap(chart, new Point(23, 300)));
            // x 50 is within silver's 39.3 to 60.7.
            Assert.Equal("8", Tap(chart, new Point(50, 300)));
            // x 36.5 falls in the gap between gold, which ends at 34, and silver, which starts at
            // 39.3, so no tooltip appears.
            Assert.Null(Tap(chart, new Point(36.5, 390)));
            // x 5 lies before gold starts at 12.7.
            Assert.Null(Tap(chart, new Point(5, 390)));

            // Without silver, gold and bronze share the place: gold 14 to 46, bronze 54 to 86.
            Legend(chart)[1].SendTap(Point.Zero);
            Assert.False(chart.Series[1].IsVisible);
            // x 36.5 now lies within gold's 14 to 46, and x 56 within bronze's 54 to 86.
            Assert.Equal("16", Tap(chart, new Point(36.5, 390)));
            Assert.Equal("13", Tap(chart, new Point(56, 390)));
            // x 50 lands in the 46 to 54 gap between the two remaining columns.
            Assert.Null(Tap(chart, new Point(50, 390)));

            // A second tap shows silver again, and x 50 is back on a silver column.
            Legend(chart)[1].SendTap(Point.Zero);
            Assert.True(chart.Series[1].IsVisible);
            Assert.Equal("8", Tap(chart, new Point(50, 390)));

            // The source link asks the device to open it; with no browser here nothing opens.
            var link = (TapGestureRecognizer)page.Sample.FindByName<HorizontalStackLayout>("hyperLinkLayout").Children.OfType<Label>().Last().GestureRecognizers.Single();
            link.Command.Execute(link.CommandParameter);
        }

        [Fact]
        public void TheLegendTogglesASeriesOnlyWhereItSaysSoAndTooltipsShowTheTappedPointsValues()
        {
            var (_, chart) = Open<SfCartesianChart>("CartesianChart", "CartesianTooltip");
            // 650 / 14 years gives slots 46.4 wide; adding 23.2, half a slot, reaches the centre
            // of 2007.
            chart.Arrange(new Rect(0, 0, 650, 400));

            // Fourteen years from 2006 are 46.4 apart; Mexico's 2007 force, 45.4, sits at
            // 400 * (1 - (45.4 - 20) / 40) = 146.
            var tooltip = TapView(chart, new Point(46.4 + 23.2, 146));
            // The tooltip's labels are the series name, the year and the formatted value.
            Assert.Equal(new[] { "Mexico", "2007", " :  45.4M" }, Texts(tooltip!));

            // Hiding Mexico, the second series, leaves no point at Mexico's spot. Germany's 2007
            // value of 41.9 sits at 400 * (1 - 21.9 / 40) = 181.
            Legend(chart)[1].SendTap(Point.Zero);
            Assert.False(chart.Series[1].IsVisible);
            Assert.Null(TapView(chart, new Point(69.6, 146)));
            Assert.Equal("Germany", Texts(TapView(chart, new Point(69.6, 400 * (1 - ((41.9 - 20) / 40))))!).First());

            // A second sample opens in a new host window and is checked without Arrange, since
            // only its legend items are read.
            var (_, legendChart) = Open<SfCartesianChart>("CartesianChart", "CartesianLegend");
            var items = Legend(legendChart);
            Assert.Equal(new[] { "Truck", "Car", "Bus", "Motorcycle" }, items.Select(item => Texts(item).Single()));
            // Each legend item has exactly one Path icon, and its geometry must be set.
            Assert.All(items, item => Assert.NotNull(item.GetVisualTreeDescendants().OfType<Microsoft.Maui.Controls.Shapes.Path>().Single().Data));
            // In this sample a legend tap leaves the series visible, unlike the tooltip sample
            // above.
            items[0].SendTap(Point.Zero);
            Assert.True(legendChart.Series[0].IsVisible);
        }

        [Fact]
        public void TheLegendSamplesReversedRangeStillPlacesItsPointsWhereATapFindsThem()
        {
            var (_, chart) = Open<SfCartesianChart>("CartesianChart", "CartesianLegend");
            // x 150 is the centre of the second year's slot, which spans 100 to 200.
            chart.Arrange(new Rect(0, 0, 600, 400));

            // Six years 100 apart on an axis of 0 to 120: cars made 73 in the second year, at
            // 400 * (1 - (73 / 120)) = 156.7.
            var tooltip = TapView(chart, new Point(150, 400 * (1 - (73d / 120))));

            // Contains is used because the tooltip also carries the series name and year labels.
            Assert.Contains(" :  73", Texts(tooltip!));
        }

        [Fact]
        public void StackedTooltipsShowTheTappedSeriesValueWhereItIsStacked()
        {
            var (_, chart) = Open<SfCartesianChart>("CartesianChart", "StackedAreaChart");
            chart.Arrange(new Rect(0, 0, 500, 700));

            // 2020 stacks 2.0, 1.1, 0.9 and 0.8 to 2.0, 3.1, 4.0 and 4.8 on an axis of 0 to 7.
            Assert.Equal(new[] { "Organic", "2020", " :  2" }, Texts(TapView(chart, new Point(50, 700 * (1 - (2.0 / 7))))!));
            // The tap at 4.0, the top of Veg Alternatives, shows that series' own 0.9, not the
            // stacked total.
            Assert.Equal(new[] { "Veg Alternatives", "2020", " :  0.9" }, Texts(TapView(chart, new Point(52, 700 * (1 - (4.0 / 7))))!));
            // 3.55 lies midway between Fairtrade's top (3.1) and Veg Alternatives' top (4.0), away
            // from any point, so nothing is shown.
            Assert.Null(TapView(chart, new Point(50, 700 * (1 - (3.55 / 7)))));

            var (_, percentChart) = Open<SfCartesianChart>("CartesianChart", "StackedArea100Chart");
            percentChart.Arrange(new Rect(0, 0, 1100, 500));

            // In 2000 Peru's 54.34 of 1138.8 is 4.8%, on which Canada's 34.23 stacks to 7.8%.
            var canada = TapView(percentChart, new Point(50, 500 * (1 - ((54.34 + 34.23) / 1138.8))))!;
            // The tooltip gives Canada's raw 34.23, not its stacked percentage.
            Assert.Equal(new[] { "Canada", "2000", " :  34.23" }, Texts(canada));
        }

        [Theory]
        [InlineData("CartesianTooltip", 650, 400, 23.2, 184, "Germany|2006| :  41.6M")]
        [InlineData("CartesianLegend", 600, 480, 50, 396, "Truck|2016| :  21")]
        [InlineData("CartesianLegend", 600, 480, 50, 260, "Motorcycle|2016| :  55")]
        [InlineData("StackedArea100Chart", 1100, 500, 50, 476.141552511, "Peru|2000| :  54.34")]
        [InlineData("StackedLineChart", 600, 420, 50, 310, "US|2014| :  2.3%")]
        [InlineData("StackedLineChart", 600, 420, 50, 46, "China|2014| :  7.4%")]
        public void TheTooltipsThatPickTheirValuesByTheConverterShowThePointsValues(string sample, double width, double height, double x, double y, string texts)
        {
            // The first point of each: the legend's axis spans 0 to 120, so 21 sits at
            // 480 * (1 - 21 / 120) and 55 at 480 * (1 - 55 / 120); Peru's 54.34 of 1138.8 at 500 * (1 - 0.0477);
            // US 2.3 on the UK's 3.2 at 420 * (1 - 5.5 / 21), China's 7.4 tops 18.7 at 420 * (1 - 18.7 / 21).
            var (_, chart) = Open<SfCartesianChart>("CartesianChart", sample);
            // Each row gives its own size, because the y values are worked out from it.
            chart.Arrange(new Rect(0, 0, width, height));

            // The expected labels are joined by '|' in the row, in the order name, year, value.
            Assert.Equal(texts.Split('|'), Texts(TapView(chart, new Point(x, y))!));
        }

        [Fact]
        public void TappingAHundredPercentStackedLinePointShowsItsValue()
        {
            var (_, chart) = Open<SfCartesianChart>("CartesianChart", "StackedLine100Chart");
            // The axis runs from 20 to 100, so 80 units span the 400 pixels; both taps hit the
            // 2014 point at x 50.
            chart.Arrange(new Rect(0, 0, 600, 400));

            // Brazil's O+ 36% and A+ 34% on it sit at 400 * (1 - (36 - 20) / 80) and 400 * (1 - (70 - 20) / 80).
            Assert.Equal("36", Tap(chart, new Point(50, 320)));
            // Tap needs exactly one label in the tooltip, so this point's tooltip shows only the
            // value.
            Assert.Equal("34", Tap(chart, new Point(50, 150)));
        }

        [Fact]
        public void ThePlotBandTooltipNamesTheMonthAndEveryStackedAreaLiesWithinItsAxis()
        {
            var (_, plotBand) = Open<SfCartesianChart>("CartesianChart", "HorizontalPlotBand");
            // 728 pixels over 364 days gives 2 pixels a day, so day 73 is at x 146.
            plotBand.Arrange(new Rect(0, 0, 728, 480));

            // The axis spans 364 days from 1 January; 15 March's 27.6 sits at 73 days and 7.6 of 12 degrees.
            Assert.Equal(new[] { "Mar", ":  27.6ºC" }, Texts(TapView(plotBand, new Point(146, 480 * (1 - (7.6 / 12))))!));

            var (_, stacked) = Open<SfCartesianChart>("CartesianChart", "StackedAreaChart");
            var axis = (NumericalAxis)stacked.YAxes[0];
            var data = ((StackedAreaViewModel)stacked.BindingContext).StackedAreaData;
            // The Minimum and Maximum must both be set, or the ! throws. Every year's four-series
            // total must fall between them, or a stacked area would be clipped.
            Assert.All(data, item => Assert.InRange(item.Organic + item.FairTrade + item.VegAlternatives + item.Others, axis.Minimum!.Value, axis.Maximum!.Value));
        }

        [Fact]
        public void TheFastLineKeepsItsHundredThousandPointsAsTheTimerAddsLivePoints()
        {
            var (_, chart) = Open<SfCartesianChart>("CartesianChart", "FastLineChart");
            var data = ((FastLineSeriesViewModel)chart.BindingContext).Data;
            DateTime first, last;
            // The timer changes the data while the test reads it, so both reads take the
            // dispatcher's Gate to get a consistent first and last date.
            lock (HostDispatcherProvider.Dispatcher.Gate)
            {
                (first, last) = (data[0].Date, data[^1].Date);
            }

            // Three update intervals give the timer time to add points before the second read.
            Thread.Sleep(FastLineSeriesViewModel.UpdateInterval * 3);

            lock (HostDispatcherProvider.Dispatcher.Gate)
            {
                // The count stays at PointCount: the window slides instead of growing.
                Assert.Equal(FastLineSeriesViewModel.PointCount, data.Count);
                Assert.True(data[^1].Date > last);
                // The first point must move forward by the same whole number of days as the last,
                // so points are dropped from the front as fast as they are added.
                Assert.Equal((data[^1].Date - last).Days, (data[0].Date - first).Days);
            }
        }

        [Fact]
        public void TheDoughnutsCentreViewIsSizedToItsHole()
        {
            var (page, chart) = Open<SfCircularChart>("CircularChart", "CenterElevation");
            var series = (DoughnutSeries)chart.Series[0];
            var border = page.Sample.FindByName<Border>("border");
            // The border is bound to the series itself, so its size bindings follow
            // CenterHoleSize.
            Assert.Same(series, border.BindingContext);

            // At 500 by 300 the shorter side is 300, so the hole is 300 * 0.8 * 0.55 = 132.
            chart.Arrange(new Rect(0, 0, 500, 300));

            // The doughnut fills four fifths of the shorter side; its hole 0.55 of that.
            Assert.Equal(300 * 0.8 * 0.55, series.CenterHoleSize, 6);
            Assert.Equal(series.CenterHoleSize, border.HeightRequest, 6);
            // A corner radius of half the height, 66, makes the border a circle that fills the
            // hole.
            Assert.Equal(series.CenterHoleSize / 2, ((Microsoft.Maui.Controls.Shapes.RoundRectangle)border.StrokeShape).CornerRadius.TopLeft, 6);
            Assert.Equal(new[] { "Agriculture", "Forest", "Settlement and transport", "Water", "Other" }, Legend(chart).Select(item => Texts(item).Single()));
        }

        /// <summary>
        /// Each call starts a new host window. The IsType check fails if the opened page is not a
        /// SamplePage, and Single throws unless the sample holds exactly one chart of type T.
        /// </summary>
        private static (SamplePage Page, T Chart) Open<T>(string control, string sample)
            where T : ChartBase
        {
            var window = HostPlatform.Start();
            var page = Assert.IsType<SamplePage>(HostPlatform.Open(window, control, sample));
            return (page, page.Sample.GetVisualTreeDescendants().OfType<T>().Single());
        }

        /// <summary>
        /// Reads the item's value for the series' YBindingPath by reflection; it returns null only
        /// when the property's value is null.
        /// </summary>
        private static object? ChartValue(ChartSeries series, int index)
        {
            var item = ((System.Collections.IList)series.ItemsSource!)[index];
            return item!.GetType().GetProperty(series.YBindingPath!)!.GetValue(item);
        }

        /// <summary>
        /// The handler is attached only while SendLongPress runs and is removed right after, so
        /// only labels from this one press are collected and later presses add nothing.
        /// </summary>
        private static List<string> LongPress(SfCartesianChart chart, Point point)
        {
            var labels = new List<string>();
            EventHandler<TrackballEventArgs> handler = (sender, e) => labels.AddRange(e.TrackballPointsInfo.Select(info => info.Label));
            chart.TrackballCreated += handler;
            chart.SendLongPress(point);
            chart.TrackballCreated -= handler;
            return labels;
        }

        private static IEnumerable<string> TrackballTexts(SfCartesianChart chart)
        {
            // The chart's last child is taken to be the trackball view, so this must be called
            // right after a long press.
            return Texts((View)chart.Children.Last());
        }

        private static string? Tap(SfCartesianChart chart, Point point)
        {
            // Returns null when no tooltip appears; otherwise the tooltip must hold exactly one
            // label.
            return TapView(chart, point) is View view ? Texts(view).Single() : null;
        }

        private static View? TapView(SfCartesianChart chart, Point point)
        {
            chart.SendTap(point);
            // SingleOrDefault throws if two tooltip views are present at the same time.
            return chart.Children.OfType<View>().SingleOrDefault(view => view.BindingContext is TooltipInfo);
        }

        private static List<View> Legend(ChartBase chart)
        {
            // The legend is the chart's only HorizontalStackLayout, and each of its children is
            // one legend item.
            return chart.Children.OfType<HorizontalStackLayout>().Single().Children.Cast<View>().ToList();
        }

        private static IEnumerable<string> Texts(View view)
        {
            // The sequence is lazy: labels are read when an assertion enumerates it.
            return view.GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text);
        }
    }
}
