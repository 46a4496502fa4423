using System.ComponentModel.DataAnnotations;

namespace SampleBrowser.Maui.DataForm.SfDataForm
{
    /// <summary>
    /// How a trainee rates a training.
    /// </summary>
    public enum TrainingRating
    {
        /// <summary>The training was excellent.</summary>
        Excellent,

        /// <summary>The training was good.</summary>
        Good,

        /// <summary>The training was average.</summary>
        Average,

        /// <summary>The training was poor.</summary>
        Poor,
    }

    /// <summary>
    /// A trainee's feedback on a training.
    /// </summary>
    public class FeedbackFormModel
    {
        /// <summary>
        /// Gets or sets the trainee's name.
        /// </summary>
        [Display(Name = "Name")]
        [Required(ErrorMessage = "Please enter your name")]
        public string? Name { get; set; }

        /// <summary>
        /// Gets or sets the trainee's e-mail address.
        /// </summary>
        [Display(Name = "Email", Prompt = "example@mail.com")]
        [Required(ErrorMessage = "Please enter your email")]
        [EmailAddress(ErrorMessage = "Please enter a valid email")]
        public string? Email { get; set; }

        /// <summary>
        /// Gets or sets the trainee's rating of the training.
        /// </summary>
        [Display(Name = "How would you rate the training?")]
        [Required(ErrorMessage = "Please rate the training")]
        public TrainingRating? Rating { get; set; }

        /// <summary>
        /// Gets or sets the trainee's comments.
        /// </summary>
        [Display(Name = "Comments", Prompt = "What did you like, and what could be better?")]
        [DataType(DataType.MultilineText)]
        [StringLength(250, ErrorMessage = "Please keep your comments within 250 characters")]
        public string? Comments { get; set; }
    }
}
