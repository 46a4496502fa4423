using System.ComponentModel.DataAnnotations;

namespace SampleBrowser.Maui.DataForm.SfDataForm
{
    /// <summary>
    /// A contact: the data object of the contact form, whose items ContactForm.xaml declares.
    /// </summary>
    public class ContactFormModel
    {
        /// <summary>
        /// Gets or sets the contact's picture.
        /// </summary>
        [Display(Name = "Profile image")]
        public string? ProfileImage { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        [Display(Name = "First name")]
        [Required(ErrorMessage = "Please enter your first name")]
        public string? Name { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        [Display(Name = "Last name")]
        public string? LastName { get; set; }

        /// <summary>
        /// Gets or sets the mobile number.
        /// </summary>
        [Display(Name = "Mobile number")]
        [Required(ErrorMessage = "Please enter your mobile number")]
        public string? Mobile { get; set; }

        /// <summary>
        /// Gets or sets the landline number.
        /// </summary>
        [Display(Name = "Landline number")]
        public string? Landline { get; set; }

        /// <summary>
        /// Gets or sets the street address.
        /// </summary>
        [Display(Name = "Address")]
        [DataType(DataType.MultilineText)]
        public string? Address { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        [Display(Name = "City")]
        public string? City { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        [Display(Name = "State")]
        public string? State { get; set; }

        /// <summary>
        /// Gets or sets the zip code.
        /// </summary>
        [Display(Name = "Zip code")]
        public string? ZipCode { get; set; }

        /// <summary>
        /// Gets or sets the e-mail address.
        /// </summary>
        [Display(Name = "Email", Prompt = "example@mail.com")]
        [Required(ErrorMessage = "Please enter your email")]
        [EmailAddress(ErrorMessage = "Please enter a valid email")]
        public string? Email { get; set; }
    }
}
