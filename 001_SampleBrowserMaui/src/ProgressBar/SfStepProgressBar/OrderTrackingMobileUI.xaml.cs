/*
 * Sample view whose constructor only loads the layout declared in its paired XAML markup.
 */
using Syncfusion.Maui.ProgressBar;
namespace SampleBrowser.Maui.ProgressBar.SfStepProgressBar
{
    public partial class OrderTrackingMobileUI : SampleBrowser.Maui.Base.SampleView
    {
        public OrderTrackingMobileUI()
        {
            InitializeComponent();
        }
    }
}
