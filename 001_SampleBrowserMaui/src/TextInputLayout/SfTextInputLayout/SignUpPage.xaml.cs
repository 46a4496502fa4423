/*
 * Sign-up sample page that always shows the desktop sign-up layout.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.TextInputLayout.SfTextInputLayout
{
    public partial class SignUpPage : SampleView
    {
        public SignUpPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces any content the XAML defined.
            this.Content = new SignUpPageDesktop();
        }
    }
}
