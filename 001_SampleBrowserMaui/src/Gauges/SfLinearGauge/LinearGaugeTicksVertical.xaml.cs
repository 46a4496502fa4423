namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    /// <summary>
    /// The ticks sample's gauges standing upright, side by side.
    /// </summary>
    public partial class LinearGaugeTicksVertical : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearGaugeTicksVertical"/> class.
        /// </summary>
        public LinearGaugeTicksVertical()
        {
            this.InitializeComponent();
        }
    }
}
