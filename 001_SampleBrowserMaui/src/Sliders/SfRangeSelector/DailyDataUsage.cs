namespace SampleBrowser.Maui.Sliders.SfRangeSelector
{
    /// <summary>
    /// The data used on one day, in gigabytes.
    /// </summary>
    public class DailyDataUsage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DailyDataUsage"/> class.
        /// </summary>
        /// <param name="date">The day.</param>
        /// <param name="value">The gigabytes used that day.</param>
        public DailyDataUsage(DateTime date, double value)
        {
            this.Date = date;
            this.Value = value;
        }

        /// <summary>
        /// Gets the day.
        /// </summary>
        public DateTime Date { get; }

        /// <summary>
        /// Gets the gigabytes used that day.
        /// </summary>
        public double Value { get; }
    }
}
