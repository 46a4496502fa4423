using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    /// <summary>
    /// The linear gauge's labels sample: it shows the gauges of <see cref="LinearGaugeLabelsHorizontal"/>.
    /// </summary>
    public class LinearGaugeLabels : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearGaugeLabels"/> class.
        /// </summary>
        public LinearGaugeLabels()
        {
            this.Content = new LinearGaugeLabelsHorizontal();
        }
    }
}
