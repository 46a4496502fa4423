/*
 * Builds the page from its markup and binds it to the viewModel field; SampleViewBehavior is an
 * empty page behavior.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    public partial class ControlTemplateDemo : SampleView
    {
        public ControlTemplateDemo()
        {
            InitializeComponent();
            BindingContext = viewModel;
        }
    }

    public class SampleViewBehavior : Behavior<ControlTemplateDemo>
    {
    }
}
