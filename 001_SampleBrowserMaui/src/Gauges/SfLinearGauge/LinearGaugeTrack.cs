using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    /// <summary>
    /// The linear gauge's track sample: it shows the gauges of <see cref="LinearGaugeTrackHorizontal"/>.
    /// </summary>
    public class LinearGaugeTrack : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearGaugeTrack"/> class.
        /// </summary>
        public LinearGaugeTrack()
        {
            this.Content = new LinearGaugeTrackHorizontal();
        }
    }
}
