using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The view model of the tooltip sample: the labour force of Germany and Mexico, in millions.
    /// </summary>
    public class TooltipViewModel : BaseViewModel
    {
        /// <summary>
        /// Gets the labour force: Value1 is the year, Value Germany's and Size Mexico's.
        /// </summary>
        public ObservableCollection<ChartDataModel> ChartData1 { get; } = new ObservableCollection<ChartDataModel>(
            new[]
            {
                (41.6, 44.4), (41.9, 45.4), (42.1, 46.0), (42.3, 47.0), (42.4, 47.7), (42.1, 48.6), (42.4, 50.3),
                (42.6, 51.0), (42.8, 51.2), (43.0, 52.1), (43.3, 52.8), (43.6, 53.6), (43.9, 54.6), (44.2, 55.7),
            }.Select((force, index) => new ChartDataModel { Value1 = 2006 + index, Value = force.Item1, Size = force.Item2 }));
    }
}
