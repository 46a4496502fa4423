using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The view model of the column width sample: the medals of the leading nations at the Beijing
    /// winter Olympics of 2022, and the gold, silver and bronze brushes of their columns.
    /// </summary>
    public class ColumnSeriesViewModel : BaseViewModel
    {
        /// <summary>
        /// Gets the medals: Value is a nation's golds, High its silvers and Low its bronzes.
        /// </summary>
        public ObservableCollection<ChartDataModel> OlympicMedals { get; } = new ObservableCollection<ChartDataModel>
        {
            new ChartDataModel { Name = "Norway", Value = 16, High = 8, Low = 13 },
            new ChartDataModel { Name = "Germany", Value = 12, High = 10, Low = 5 },
            new ChartDataModel { Name = "China", Value = 9, High = 4, Low = 2 },
            new ChartDataModel { Name = "USA", Value = 8, High = 10, Low = 7 },
            new ChartDataModel { Name = "Sweden", Value = 8, High = 5, Low = 5 },
        };

        /// <summary>
        /// Gets the palette: gold, silver and bronze, for the series in that order.
        /// </summary>
        public List<Brush> OlympicColorModel { get; } = new List<Brush>
        {
            new SolidColorBrush(Color.FromArgb("#E5B80B")),
            new SolidColorBrush(Color.FromArgb("#A8A9AD")),
            new SolidColorBrush(Color.FromArgb("#CD7F32")),
        };

        /// <summary>
        /// Gets a value indicating whether the columns grow into place when the chart is shown.
        /// </summary>
        public bool EnableAnimation { get; } = true;
    }
}
