using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.Sliders.SfRangeSelector
{
    /// <summary>
    /// Backing data for the zooming sample: the euros a US dollar bought at the start of each
    /// month of 2017, which both its charts show.
    /// </summary>
    public class RangeSelectorZoomingSampleViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RangeSelectorZoomingSampleViewModel"/> class.
        /// </summary>
        public RangeSelectorZoomingSampleViewModel()
        {
            double[] rates = { 0.958, 0.938, 0.944, 0.936, 0.917, 0.892, 0.876, 0.853, 0.843, 0.847, 0.862, 0.846 };
            this.SplineSeriesData = new ObservableCollection<ChartDataModel>(rates.Select((rate, index) => new ChartDataModel(new DateTime(2017, index + 1, 1), rate)));
        }

        /// <summary>
        /// Gets the exchange rate at the start of each month.
        /// </summary>
        public ObservableCollection<ChartDataModel> SplineSeriesData { get; }
    }
}
