/*
 * Scrollable view whose content is built from its XAML markup.
 */
namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    public partial class ComposeView : ScrollView
    {
        public ComposeView()
        {
            // Loads the controls declared in the markup.
            InitializeComponent();
        }
    }
}
