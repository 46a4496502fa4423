using System.ComponentModel.DataAnnotations;

namespace SampleBrowser.Maui.Popup.SfPopup
{
    /// <summary>
    /// The fields of the full-screen popup's sign-up form.
    /// </summary>
    public class SignUpModel
    {
        /// <summary>Gets or sets the user's name.</summary>
        [Display(Name = "Name")]
        [Required(ErrorMessage = "Please enter your name")]
        public string? Name { get; set; }

        /// <summary>Gets or sets the e-mail address the account goes by.</summary>
        [Display(Name = "Email", Prompt = "example@mail.com")]
        [Required(ErrorMessage = "Please enter your email")]
        [EmailAddress(ErrorMessage = "Please enter a valid email")]
        public string? Email { get; set; }

        /// <summary>Gets or sets the password.</summary>
        [Display(Name = "Password")]
        [DataType(DataType.Password)]
        [Required(ErrorMessage = "Please enter a password")]
        public string? Password { get; set; }
    }
}
