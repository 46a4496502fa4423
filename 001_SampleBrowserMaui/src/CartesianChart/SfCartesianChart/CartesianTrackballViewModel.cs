using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The view model of the trackball sample: three salespeople's yearly average sales, in
    /// millions, and the trackball's label display modes that its combo box offers.
    /// </summary>
    public class CartesianTrackballViewModel : BaseViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CartesianTrackballViewModel"/> class.
        /// </summary>
        public CartesianTrackballViewModel()
        {
            // Value is Thomas's, High Andrew's and Low Hayden's sales, a point a year.
            this.ChartData1 = new ObservableCollection<ChartDataModel>
            {
                new ChartDataModel { Date = new DateTime(2015, 1, 1), Value = 42, High = 54, Low = 21 },
                new ChartDataModel { Date = new DateTime(2016, 1, 1), Value = 44, High = 58, Low = 24 },
                new ChartDataModel { Date = new DateTime(2017, 1, 1), Value = 53, High = 55, Low = 33 },
                new ChartDataModel { Date = new DateTime(2018, 1, 1), Value = 64, High = 60, Low = 39 },
                new ChartDataModel { Date = new DateTime(2019, 1, 1), Value = 75, High = 65, Low = 46 },
                new ChartDataModel { Date = new DateTime(2020, 1, 1), Value = 83, High = 73, Low = 51 },
                new ChartDataModel { Date = new DateTime(2021, 1, 1), Value = 70, High = 78, Low = 58 },
                new ChartDataModel { Date = new DateTime(2022, 1, 1), Value = 78, High = 84, Low = 64 },
            };
            this.Minimum = this.ChartData1[0].Date;
            this.Maximum = this.ChartData1[^1].Date;
        }

        /// <summary>
        /// Gets the sales, a point a year.
        /// </summary>
        public ObservableCollection<ChartDataModel> ChartData1 { get; }

        /// <summary>
        /// Gets the first year that the x axis shows.
        /// </summary>
        public DateTime Minimum { get; }

        /// <summary>
        /// Gets the last year that the x axis shows.
        /// </summary>
        public DateTime Maximum { get; }

        /// <summary>
        /// Gets the label display modes, in the order the sample's handler reads their indexes.
        /// </summary>
        public List<string> DisplayMode { get; } = new List<string> { "Float All Points", "Nearest Point", "Group All Points" };
    }
}
