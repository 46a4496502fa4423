using SampleBrowser.Maui.Base;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.MarkdownViewer;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    /// <summary>
    /// Code-behind for the SfAIAssistView sample page with Markdown.
    /// This sample demonstrates Markdown messages in response generation
    /// of AIAssistView.
    /// </summary>
    public partial class Markdown : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Markdown" /> class.
        /// </summary>
        public Markdown()
        {
            // Builds the XAML tree, including the MarkdownViewModel binding context and the page
            // behaviors, so bindings such as Messages resolve against that view model.
            InitializeComponent();            
        }
    }
}
