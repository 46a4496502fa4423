namespace SampleBrowser.Maui.Sliders.SfRangeSelector
{
    /// <summary>
    /// A point of a range selector sample's chart: a date and its value.
    /// </summary>
    public class ChartDataModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartDataModel"/> class.
        /// </summary>
        /// <param name="x">The date.</param>
        /// <param name="y">The value on that date.</param>
        public ChartDataModel(DateTime x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Gets the date.
        /// </summary>
        public DateTime X { get; }

        /// <summary>
        /// Gets the value on that date.
        /// </summary>
        public double Y { get; }
    }
}
