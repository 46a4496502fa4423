/*
 * A sample page that derives from SampleView and gets its content from its paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    public partial class FeedbackFormDesktopView : SampleView
    {
        public FeedbackFormDesktopView()
        {
            // Builds the controls declared in the XAML; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
