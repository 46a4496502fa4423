using System.ComponentModel.DataAnnotations;

namespace SampleBrowser.Maui.DataForm.SfDataForm
{
    /// <summary>
    /// The credentials that the sign-in form asks for.
    /// </summary>
    public class SignInFormModel
    {
        /// <summary>
        /// Gets or sets the e-mail address that the account goes by.
        /// </summary>
        [Display(Name = "Email", Prompt = "example@mail.com")]
        [Required(ErrorMessage = "Please enter your email")]
        [EmailAddress(ErrorMessage = "Please enter a valid email")]
        public string? Email { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [Display(Name = "Password")]
        [DataType(DataType.Password)]
        [Required(ErrorMessage = "Please enter your password")]
        public string? Password { get; set; }
    }
}
