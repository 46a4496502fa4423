using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The view model of the 100% stacked line sample: the shares of blood types in countries'
    /// populations, in percent.
    /// </summary>
    public class StackedLine100ViewModel : BaseViewModel
    {
        /// <summary>
        /// Gets the shares: High is O+, Low A+, Value B+ and Size the other types.
        /// </summary>
        public ObservableCollection<ChartDataModel> StackedLineData { get; } = new ObservableCollection<ChartDataModel>
        {
            new ChartDataModel { Name = "Brazil", High = 36, Low = 34, Value = 8, Size = 22 },
            new ChartDataModel { Name = "Canada", High = 39, Low = 36, Value = 7.6, Size = 17.4 },
            new ChartDataModel { Name = "China", High = 28, Low = 27, Value = 25, Size = 20 },
            new ChartDataModel { Name = "India", High = 32.5, Low = 21.8, Value = 32.1, Size = 13.6 },
            new ChartDataModel { Name = "UK", High = 35, Low = 30, Value = 8, Size = 27 },
            new ChartDataModel { Name = "US", High = 37.4, Low = 35.7, Value = 8.5, Size = 18.4 },
        };
    }
}
