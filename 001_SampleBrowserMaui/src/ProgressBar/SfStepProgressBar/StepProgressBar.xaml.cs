/*
 * Hosts one OrderTrackingDestopUI instance as the page's content and uses that instance's
 * OptionView as the sample's options.
 */
using Microsoft.Maui.Controls.Xaml;
namespace SampleBrowser.Maui.ProgressBar.SfStepProgressBar
{
    public partial class StepProgressBar : SampleBrowser.Maui.Base.SampleView
    {
        public StepProgressBar()
        {
            InitializeComponent();
            OrderTrackingDestopUI content = new OrderTrackingDestopUI();
            Content = content;
            // Taken from the same instance shown as Content, not a new one.
            OptionView = content.OptionView;
        }
    }
}
