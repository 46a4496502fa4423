using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Charts;
using SampleBrowser.Maui.Base;
#if MACCATALYST
using UIKit;
#endif

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
  public partial class CartesianLegend : SampleView
  {
        public CartesianLegend()
        {
            this.InitializeComponent();
#if MACCATALYST
            bool isMac = true;
#else
            bool isMac = false;
#endif
            if (!isMac)
            {
                legendPosition.IsVisible = false;
                iconPosition.IsVisible = false;
            }
        }

  }
}
