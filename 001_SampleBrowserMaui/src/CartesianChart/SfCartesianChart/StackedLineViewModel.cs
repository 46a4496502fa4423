using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The view model of the stacked line sample: four countries' yearly GDP growth, in percent.
    /// </summary>
    public class StackedLineViewModel : BaseViewModel
    {
        /// <summary>
        /// Gets the growth: High is the UK's, Low the US's, Value Cameroon's and Size China's.
        /// </summary>
        public ObservableCollection<ChartDataModel> StackedLineData { get; } = new ObservableCollection<ChartDataModel>
        {
            new ChartDataModel { Name = "2014", High = 3.2, Low = 2.3, Value = 5.8, Size = 7.4 },
            new ChartDataModel { Name = "2015", High = 2.4, Low = 2.7, Value = 5.7, Size = 7.0 },
            new ChartDataModel { Name = "2016", High = 1.7, Low = 1.7, Value = 4.6, Size = 6.8 },
            new ChartDataModel { Name = "2017", High = 2.7, Low = 2.2, Value = 3.5, Size = 6.9 },
            new ChartDataModel { Name = "2018", High = 1.4, Low = 2.9, Value = 4.0, Size = 6.7 },
            new ChartDataModel { Name = "2019", High = 1.6, Low = 2.3, Value = 3.4, Size = 6.0 },
        };
    }
}
