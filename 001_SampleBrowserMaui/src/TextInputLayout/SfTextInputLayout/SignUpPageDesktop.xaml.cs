using System.Net.Mail;

namespace SampleBrowser.Maui.TextInputLayout.SfTextInputLayout
{
    /// <summary>
    /// The sign-up form: name, email, password and its confirmation, each in a text input layout that
    /// shows its error when the form is sent with it empty or wrong.
    /// </summary>
    public partial class SignUpPageDesktop : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SignUpPageDesktop"/> class.
        /// </summary>
        public SignUpPageDesktop()
        {
            this.InitializeComponent();
        }

        private static bool Check(Syncfusion.Maui.Core.SfTextInputLayout layout, bool valid, string error)
        {
            layout.HasError = !valid;
            layout.ErrorText = valid ? null : error;
            return valid;
        }

        private void OnSignUpClicked(object? sender, EventArgs e)
        {
            var name = this.nameEntry.Text?.Trim() ?? string.Empty;
            var email = this.emailEntry.Text?.Trim() ?? string.Empty;
            var password = this.passwordEntry.Text ?? string.Empty;
            var valid = Check(this.nameLayout, name.Length > 0, "Enter your name");
            valid &= Check(this.emailLayout, email.Length > 0, "Enter your email")
                && Check(this.emailLayout, MailAddress.TryCreate(email, out var address) && address.Address == email, "Enter a valid email");
            valid &= Check(this.passwordLayout, password.Length > 0, "Enter a password")
                && Check(this.passwordLayout, password.Length >= 8, "The password needs at least 8 characters");
            valid &= Check(this.confirmPasswordLayout, (this.confirmPasswordEntry.Text ?? string.Empty) == password, "The passwords do not match");
            this.resultLabel.Text = valid ? $"Welcome, {name}! Your account is created." : string.Empty;
        }
    }
}
