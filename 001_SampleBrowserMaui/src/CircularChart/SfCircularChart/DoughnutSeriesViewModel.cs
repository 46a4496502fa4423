using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CircularChart.SfCircularChart
{
    /// <summary>
    /// The view model of the centre elevation sample: how a country's land is used, in percent of
    /// its 357,580 km², and the doughnut's palette.
    /// </summary>
    public class DoughnutSeriesViewModel
    {
        /// <summary>
        /// Gets the land use, a share a use.
        /// </summary>
        public ObservableCollection<ChartDataModel> CenterElevationData { get; } = new ObservableCollection<ChartDataModel>
        {
            new ChartDataModel { Name = "Agriculture", Value = 51 },
            new ChartDataModel { Name = "Forest", Value = 30 },
            new ChartDataModel { Name = "Settlement and transport", Value = 14 },
            new ChartDataModel { Name = "Water", Value = 2 },
            new ChartDataModel { Name = "Other", Value = 3 },
        };

        /// <summary>
        /// Gets the brushes of the doughnut's segments, in turn.
        /// </summary>
        public List<Brush> CenterViewThemeBrushes { get; } = new List<Brush>
        {
            new SolidColorBrush(Color.FromArgb("#4A9608")),
            new SolidColorBrush(Color.FromArgb("#1D5B6F")),
            new SolidColorBrush(Color.FromArgb("#DE7207")),
            new SolidColorBrush(Color.FromArgb("#3068F7")),
            new SolidColorBrush(Color.FromArgb("#8E4AFC")),
        };
    }
}
