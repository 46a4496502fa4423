using System.Collections.ObjectModel;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The view model of the plot band sample: a year's monthly mean temperatures, and three sets of
    /// bands for the temperature axis: filled bands, lines, and bands that span only some months.
    /// </summary>
    public class PlotBandViewModel
    {
        /// <summary>
        /// Gets the temperatures in °C, a point a month of 2023, named by the month as the tooltip shows it.
        /// </summary>
        public ObservableCollection<ChartDataModel> ClimateData { get; } = new ObservableCollection<ChartDataModel>(
            new[] { 24.5, 25.8, 27.6, 29.4, 30.9, 30.2, 29.3, 28.9, 28.6, 27.3, 25.8, 24.9 }
                .Select((value, month) => new ChartDataModel { Name = new DateTime(2023, month + 1, 15).ToString("MMM"), Date = new DateTime(2023, month + 1, 15), Value = value }));

        /// <summary>
        /// Gets the kinds of bands, in the order of the collections below, as the combo box offers them.
        /// </summary>
        public List<string> PlotBandType { get; } = new List<string> { "Fill", "Line", "Segment" };

        /// <summary>
        /// Gets filled bands: cool, warm and hot temperatures.
        /// </summary>
        public ChartPlotBandCollection NumericalPlotBandFillCollection { get; } = new ChartPlotBandCollection
        {
            new NumericalPlotBand { Start = 20, End = 24, Text = "Cool", Fill = new SolidColorBrush(Color.FromArgb("#332989F9")) },
            new NumericalPlotBand { Start = 24, End = 28, Text = "Warm", Fill = new SolidColorBrush(Color.FromArgb("#33EA8D03")) },
            new NumericalPlotBand { Start = 28, End = 32, Text = "Hot", Fill = new SolidColorBrush(Color.FromArgb("#33EA4701")) },
        };

        /// <summary>
        /// Gets lines at the bounds of the warm temperatures.
        /// </summary>
        public ChartPlotBandCollection NumericalPlotBandLineCollection { get; } = new ChartPlotBandCollection
        {
            new NumericalPlotBand { Start = 24, End = 24, Text = "Warm from", Stroke = new SolidColorBrush(Color.FromArgb("#EA8D03")), StrokeWidth = 2 },
            new NumericalPlotBand { Start = 28, End = 28, Text = "Hot from", Stroke = new SolidColorBrush(Color.FromArgb("#EA4701")), StrokeWidth = 2 },
        };

        /// <summary>
        /// Gets bands that span only the months of a season: the hot summer and the cooler winter.
        /// </summary>
        public ChartPlotBandCollection SegmentPlotBandCollection { get; } = new ChartPlotBandCollection
        {
            new NumericalPlotBand
            {
                Start = 28, End = 32, Text = "Summer", Fill = new SolidColorBrush(Color.FromArgb("#33EA4701")),
                AssociatedAxisStart = new DateTime(2023, 4, 1).ToOADate(), AssociatedAxisEnd = new DateTime(2023, 6, 30).ToOADate(),
            },
            new NumericalPlotBand
            {
                Start = 20, End = 26, Text = "Winter", Fill = new SolidColorBrush(Color.FromArgb("#332989F9")),
                AssociatedAxisStart = new DateTime(2023, 11, 1).ToOADate(), AssociatedAxisEnd = new DateTime(2023, 12, 31).ToOADate(),
            },
        };
    }
}
