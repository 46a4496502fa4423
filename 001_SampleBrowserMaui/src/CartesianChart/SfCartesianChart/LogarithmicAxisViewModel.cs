using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The view model of the logarithmic axis sample: a product's yearly profit from 1995 to 2005,
    /// which grows from tens to tens of thousands of dollars.
    /// </summary>
    public class LogarithmicAxisViewModel
    {
        /// <summary>
        /// Gets the profit, a point a year.
        /// </summary>
        public ObservableCollection<ChartDataModel> DataCollection { get; } = new ObservableCollection<ChartDataModel>
        {
            new ChartDataModel { Name = "1995", Value = 80 },
            new ChartDataModel { Name = "1996", Value = 200 },
            new ChartDataModel { Name = "1997", Value = 400 },
            new ChartDataModel { Name = "1998", Value = 600 },
            new ChartDataModel { Name = "1999", Value = 900 },
            new ChartDataModel { Name = "2000", Value = 1400 },
            new ChartDataModel { Name = "2001", Value = 2000 },
            new ChartDataModel { Name = "2002", Value = 4000 },
            new ChartDataModel { Name = "2003", Value = 6000 },
            new ChartDataModel { Name = "2004", Value = 8000 },
            new ChartDataModel { Name = "2005", Value = 11000 },
        };
    }
}
