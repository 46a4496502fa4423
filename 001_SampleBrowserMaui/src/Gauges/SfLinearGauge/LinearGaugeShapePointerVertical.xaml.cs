namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    /// <summary>
    /// The shape pointer sample's gauges standing upright, side by side.
    /// </summary>
    public partial class LinearGaugeShapePointerVertical : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearGaugeShapePointerVertical"/> class.
        /// </summary>
        public LinearGaugeShapePointerVertical()
        {
            this.InitializeComponent();
        }
    }
}
