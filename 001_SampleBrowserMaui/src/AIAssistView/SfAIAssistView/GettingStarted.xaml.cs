/*
 * Sample page whose content is entirely declared in its paired XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.AIAssistView;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    public partial class GettingStarted : SampleView
    {
        public GettingStarted()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
