using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// A customer's feedback on a product, as the smart paste form takes it.
    /// </summary>
    public class FeedbackForm
    {
        /// <summary>Gets or sets the customer's name.</summary>
        [Display(Name = "Name")]
        [Required(ErrorMessage = "Please enter your name")]
        public string? Name { get; set; }

        /// <summary>Gets or sets the customer's e-mail address.</summary>
        [Display(Name = "Email")]
        [Required(ErrorMessage = "Please enter your email")]
        [EmailAddress(ErrorMessage = "Please enter a valid email")]
        public string? Email { get; set; }

        /// <summary>Gets or sets the product's name.</summary>
        [Display(Name = "Product Name")]
        [Required(ErrorMessage = "Please enter the product name")]
        public string? ProductName { get; set; }

        /// <summary>Gets or sets the product's version.</summary>
        [Display(Name = "Product Version")]
        public string? ProductVersion { get; set; }

        /// <summary>Gets or sets the customer's comments.</summary>
        [Display(Name = "Comments")]
        [DataType(DataType.MultilineText)]
        public string? Comments { get; set; }
    }

    /// <summary>
    /// The feedback form's data, and the sample texts to copy with the values that each holds,
    /// which fill the form when the AI service can't be asked.
    /// </summary>
    public class FeedbackFormModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The sample texts and the feedback that each holds: the offline data.
        /// </summary>
        private static readonly (string Text, FeedbackForm Form)[] OfflineData =
        {
            ("Hi, I'm Alice Brown (alice.brown@example.com). I've been using Cloud Notes 2.4 and the sync is fast, but the search misses older notes.",
                new FeedbackForm { Name = "Alice Brown", Email = "alice.brown@example.com", ProductName = "Cloud Notes", ProductVersion = "2.4", Comments = "The sync is fast, but the search misses older notes." }),
            ("This is Carlos Diaz, carlos.diaz@example.com. Photo Studio version 5.1 crashes when I export large images; please fix it.",
                new FeedbackForm { Name = "Carlos Diaz", Email = "carlos.diaz@example.com", ProductName = "Photo Studio", ProductVersion = "5.1", Comments = "It crashes when I export large images; please fix it." }),
            ("Feedback from Mei Chen <mei.chen@example.com>: Task Planner 3.0 is great for my team, and a dark theme would make it even better.",
                new FeedbackForm { Name = "Mei Chen", Email = "mei.chen@example.com", ProductName = "Task Planner", ProductVersion = "3.0", Comments = "Great for my team, and a dark theme would make it even better." }),
        };

        private FeedbackForm feedbackForm = new FeedbackForm();

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets or sets the feedback that the form edits.</summary>
        public FeedbackForm FeedbackForm
        {
            get => this.feedbackForm;
            set
            {
                this.feedbackForm = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.FeedbackForm)));
            }
        }

        /// <summary>Gets the first sample text to copy.</summary>
        public string FeedbackForm1 => OfflineData[0].Text;

        /// <summary>Gets the second sample text to copy.</summary>
        public string FeedbackForm2 => OfflineData[1].Text;

        /// <summary>Gets the third sample text to copy.</summary>
        public string FeedbackForm3 => OfflineData[2].Text;

        /// <summary>
        /// Gets the feedback that a sample text holds, from the offline data.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>A new copy of the feedback, or null where the text is none of the samples.</returns>
        public static FeedbackForm? GetOfflineFeedback(string text)
        {
            var form = OfflineData.FirstOrDefault(data => data.Text == text).Form;
            return form == null ? null : new FeedbackForm { Name = form.Name, Email = form.Email, ProductName = form.ProductName, ProductVersion = form.ProductVersion, Comments = form.Comments };
        }
    }
}
