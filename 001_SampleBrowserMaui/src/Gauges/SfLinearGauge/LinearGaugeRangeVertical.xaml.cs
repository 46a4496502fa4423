namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    /// <summary>
    /// The range sample's gauges standing upright, side by side.
    /// </summary>
    public partial class LinearGaugeRangeVertical : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearGaugeRangeVertical"/> class.
        /// </summary>
        public LinearGaugeRangeVertical()
        {
            this.InitializeComponent();
        }
    }
}
