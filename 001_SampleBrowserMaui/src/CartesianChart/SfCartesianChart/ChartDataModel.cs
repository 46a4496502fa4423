namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// A point of the cartesian chart samples' data: each sample's series take their x and y
    /// values from the properties their binding paths name.
    /// </summary>
    public partial class ChartDataModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartDataModel"/> class, whose values are
        /// set by name.
        /// </summary>
        public ChartDataModel()
        {
        }

        /// <summary>
        /// Gets or sets a category's name.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a date.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets a value.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets a second value, such as a year.
        /// </summary>
        public double Value1 { get; set; }

        /// <summary>
        /// Gets or sets a value for a further series.
        /// </summary>
        public double High { get; set; }

        /// <summary>
        /// Gets or sets a value for a further series.
        /// </summary>
        public double Low { get; set; }

        /// <summary>
        /// Gets or sets a value for a further series.
        /// </summary>
        public double Size { get; set; }

        /// <summary>
        /// Gets or sets the sales of organic produce, in billions.
        /// </summary>
        public double Organic { get; set; }

        /// <summary>
        /// Gets or sets the sales of fair-trade produce, in billions.
        /// </summary>
        public double FairTrade { get; set; }

        /// <summary>
        /// Gets or sets the sales of vegetarian alternatives, in billions.
        /// </summary>
        public double VegAlternatives { get; set; }

        /// <summary>
        /// Gets or sets the sales of other ethical produce, in billions.
        /// </summary>
        public double Others { get; set; }
    }
}
