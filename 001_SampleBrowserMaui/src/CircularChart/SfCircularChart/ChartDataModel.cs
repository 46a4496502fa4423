namespace SampleBrowser.Maui.CircularChart.SfCircularChart
{
    /// <summary>
    /// A point of the circular chart samples' data: a category and its value.
    /// </summary>
    public class ChartDataModel
    {
        /// <summary>
        /// Gets or sets the category's name.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the category's value.
        /// </summary>
        public double Value { get; set; }
    }
}
