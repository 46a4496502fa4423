/*
 * A page deriving from SampleView whose layout comes from XAML compiled at build time; the
 * constructor only loads that markup.
 */
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ControlTemplateDemo : SampleView
    {
        #region Constructor
        public ControlTemplateDemo()
        {
            // This creates the elements declared in the XAML, so they exist only after this call.
            InitializeComponent();
        }
        #endregion
    }
}
