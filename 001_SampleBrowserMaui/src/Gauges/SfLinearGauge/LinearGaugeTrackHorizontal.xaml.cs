/*
 * Code-behind for a content view whose markup-declared content the constructor loads.
 */
using Syncfusion.Maui.Gauges;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    public partial class LinearGaugeTrackHorizontal : ContentView
    {
        public LinearGaugeTrackHorizontal()
        {
            // Without this call the view shows none of its declared content.
            this.InitializeComponent();
        }
    }
}
