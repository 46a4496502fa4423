using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Gauges;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    /// <summary>
    /// Interaction logic for BatteryIndicator.xaml.
    /// </summary>
    public partial class BatteryIndicator : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BatteryIndicator"/> class.
        /// </summary>
        public BatteryIndicator()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This method will be invoked when <see cref="SampleBrowser"/> got disappeared.
        /// </summary>
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Both checks are needed: the gauge field can be unset if the page is torn down early,
            // and the handler is null once disconnected or before the gauge is shown.
            if (this.batteryIndicatorGauge != null && this.batteryIndicatorGauge.Handler is not null)
            {
                // Releases the native gauge view when the page leaves.
                this.batteryIndicatorGauge.Handler.DisconnectHandler();
            }
        }
    }
}
