/*
 * Sample view whose content is declared entirely in its paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.DataForm.SfDataForm
{
    public partial class SignInForm : SampleView
    {
        public SignInForm()
        {
            // Builds the XAML-declared elements; they don't exist before this call.
            InitializeComponent();
        }
    }
}
