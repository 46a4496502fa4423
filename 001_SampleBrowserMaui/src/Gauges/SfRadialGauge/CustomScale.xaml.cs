using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Gauges;
using Syncfusion.Maui.Inputs;
using SampleBrowser.Maui.Base;

#if __MOBILE__
using SampleBrowser.Maui.Resources.Helpers;
#endif

#if __DESKTOP__
using SampleBrowser.Maui.Base;
#endif

namespace SampleBrowser.Maui.Gauges.SfRadialGauge
{
    public partial class CustomScale : SampleView
    {
        public CustomScale()
        {
            this.InitializeComponent();
        }
        
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            this.customScaleGauge.Handler?.DisconnectHandler();
        }
    }
}
