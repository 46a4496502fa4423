using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Syncfusion.Maui.AIAssistView;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// A ready-made form offered under the prompt: its icon, title and the prompt it stands for,
    /// and the fields that make it when the AI service can't be asked.
    /// </summary>
    public class DataFormTemplate
    {
        /// <summary>Gets or sets the icon's glyph.</summary>
        public string Font { get; set; } = string.Empty;

        /// <summary>Gets or sets the form's title.</summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>Gets or sets the prompt that asks for the form.</summary>
        public string Description { get; set; } = string.Empty;

        /// <summary>Gets or sets the names of the form's fields in the offline data.</summary>
        public string[] Fields { get; set; } = Array.Empty<string>();
    }

    /// <summary>
    /// The values of a generated form's fields by field name; every field is to be filled in.
    /// </summary>
    public class DataFormFieldValues : Dictionary<string, object?>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataFormFieldValues"/> class: no value yet
        /// for each field.
        /// </summary>
        /// <param name="fields">The names of the form's fields.</param>
        public DataFormFieldValues(IEnumerable<string> fields)
        {
            foreach (var field in fields)
            {
                this[field] = null;
            }
        }

        /// <inheritdoc/>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            return this.Where(field => string.IsNullOrWhiteSpace(field.Value?.ToString()))
                .Select(field => new ValidationResult($"Please enter the {field.Key.ToLowerInvariant()}", new[] { field.Key }));
        }
    }

    /// <summary>
    /// The state of the smart data form samples: the prompt area or the generated form, the AI
    /// assistant's conversation, and the offline forms.
    /// </summary>
    public class DataFormGeneratorModel : INotifyPropertyChanged
    {
        private bool showInputView = true;

        private bool showDataForm;

        private bool showAssistView;

        private bool showOfflineLabel;

        private bool showSubmitButton;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets the ready-made forms: what the prompt area offers, and the offline data.
        /// </summary>
        public ObservableCollection<DataFormTemplate> Templates { get; } = new ObservableCollection<DataFormTemplate>
        {
            new DataFormTemplate { Font = "\uE7E9", Title = "Contact Form", Description = "Create a contact form with name, email, phone and message.", Fields = new[] { "Name", "Email", "Phone", "Message" } },
            new DataFormTemplate { Font = "\uE7EA", Title = "Job Application", Description = "Create a job application form with name, email, position and experience.", Fields = new[] { "Name", "Email", "Position", "Years of Experience" } },
            new DataFormTemplate { Font = "\uE7EB", Title = "Event Registration", Description = "Create an event registration form with name, email, event and number of guests.", Fields = new[] { "Name", "Email", "Event", "Number of Guests" } },
        };

        /// <summary>
        /// Gets the AI assistant's requests and responses.
        /// </summary>
        public ObservableCollection<IAssistItem> Messages { get; } = new ObservableCollection<IAssistItem>();

        /// <summary>Gets or sets a value indicating whether the prompt area is shown.</summary>
        public bool ShowInputView
        {
            get => this.showInputView;
            set => this.SetProperty(ref this.showInputView, value, nameof(this.ShowInputView));
        }

        /// <summary>Gets or sets a value indicating whether the generated form is shown.</summary>
        public bool ShowDataForm
        {
            get => this.showDataForm;
            set => this.SetProperty(ref this.showDataForm, value, nameof(this.ShowDataForm));
        }

        /// <summary>Gets or sets a value indicating whether the AI assistant is shown.</summary>
        public bool ShowAssistView
        {
            get => this.showAssistView;
            set => this.SetProperty(ref this.showAssistView, value, nameof(this.ShowAssistView));
        }

        /// <summary>Gets or sets a value indicating whether the note that the AI service is offline is shown.</summary>
        public bool ShowOfflineLabel
        {
            get => this.showOfflineLabel;
            set => this.SetProperty(ref this.showOfflineLabel, value, nameof(this.ShowOfflineLabel));
        }

        /// <summary>Gets or sets a value indicating whether the form's save button is shown.</summary>
        public bool ShowSubmitButton
        {
            get => this.showSubmitButton;
            set => this.SetProperty(ref this.showSubmitButton, value, nameof(this.ShowSubmitButton));
        }

        /// <summary>
        /// Finds the offline form that a prompt asks for: the first whose title's first word the
        /// prompt holds, in any case.
        /// </summary>
        /// <param name="prompt">The prompt.</param>
        /// <returns>The form, or null where the offline data has none.</returns>
        public DataFormTemplate? FindOfflineTemplate(string prompt)
        {
            return this.Templates.FirstOrDefault(template => prompt.Contains(template.Title.Split(' ')[0], StringComparison.OrdinalIgnoreCase));
        }

        private void SetProperty(ref bool field, bool value, string name)
        {
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
