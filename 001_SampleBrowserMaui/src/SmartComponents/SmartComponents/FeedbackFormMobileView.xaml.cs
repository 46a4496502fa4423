/*
 * Defines a sample view whose layout comes from the XAML file named in the XamlFilePath attribute;
 * this code only loads that markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Storage;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    [XamlFilePath("Samples/SmartComponents/SmartPasteDataForm/View/FeedbackFormMobileView.xaml")]
    public partial class FeedbackFormMobileView : SampleView
    {
        public FeedbackFormMobileView()
        {
            // Builds the XAML content; named elements exist only after this call.
            this.InitializeComponent();
        }
    }
}
