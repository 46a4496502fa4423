/*
 * Builds the view from its XAML markup, then releases the chart's platform handler after the base
 * cleanup when the view disappears.
 */
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class FastLineChart : SampleBrowser.Maui.Base.SampleView
    {
        public FastLineChart()
        {
            this.InitializeComponent();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // The null-conditional skips disconnecting when the chart has no handler attached.
            this.fastLineChart.Handler?.DisconnectHandler();
        }
    }
}
