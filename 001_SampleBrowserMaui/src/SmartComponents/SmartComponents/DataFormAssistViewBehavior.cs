using System.Text.Json;
using SampleBrowser.Maui.SmartComponents.SmartComponents.Model;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Runs the smart data form samples: the prompt's create button makes a form of the prompt's
    /// fields, asked of the AI service, or without its credentials taken from the offline forms;
    /// the AI button opens the assistant, whose requests make forms the same way, and its close and
    /// refresh buttons hide it and clear its conversation. The form's save button validates the
    /// form's fields and says in a popup whether it was saved.
    /// </summary>
    public class DataFormAssistViewBehavior : Behavior<SfAIAssistView>
    {
        private readonly AzureAIService service = new AzureAIService();

        private readonly SfPopup popup = new SfPopup();

        /// <summary>Gets or sets the button that opens the AI assistant.</summary>
        public SfButton AIActionButton { get; set; } = null!;

        /// <summary>Gets or sets the button that hides the AI assistant.</summary>
        public Button CloseButton { get; set; } = null!;

        /// <summary>Gets or sets the button that clears the AI assistant's conversation.</summary>
        public Button RefreshButton { get; set; } = null!;

        /// <summary>Gets or sets the label of the generated form's title.</summary>
        public Label DataFormNameLabel { get; set; } = null!;

        /// <summary>Gets or sets the indicator shown while a form is made.</summary>
        public SfBusyIndicator BusyIndicator { get; set; } = null!;

        /// <summary>Gets or sets the form that is generated.</summary>
        public SfDataForm DataForm { get; set; } = null!;

        /// <summary>Gets or sets the samples' state.</summary>
        public DataFormGeneratorModel DataFormGeneratorModel { get; set; } = null!;

        /// <summary>Gets or sets the prompt's editor.</summary>
        public Editor Entry { get; set; } = null!;

        /// <summary>Gets or sets the button that makes the form of the prompt.</summary>
        public Button CreateButton { get; set; } = null!;

        /// <summary>Gets or sets the button that saves the generated form.</summary>
        public Button SubmitButton { get; set; } = null!;

        /// <summary>
        /// Makes the form that a prompt asks for and shows it in place of the prompt area. Without
        /// the AI service the form comes from the offline forms; where they hold none, the note
        /// that the service is offline shows instead.
        /// </summary>
        /// <param name="prompt">The prompt.</param>
        /// <returns>The form's title, or null where no form was made.</returns>
        public async Task<string?> CreateDataFormAsync(string prompt)
        {
            this.BusyIndicator.IsVisible = this.BusyIndicator.IsRunning = true;
            var model = this.DataFormGeneratorModel;
            DataFormTemplate? form = this.service.IsCredentialValid
                ? ParseForm(await this.service.GetAnswerAsync($"Make a data form for \"{prompt}\". Answer with a JSON object with the fields Title and Fields (an array of field names), and nothing else."))
                : model.FindOfflineTemplate(prompt);

            var fields = form?.Fields ?? Array.Empty<string>();
            this.DataForm.DataObject = new DataFormFieldValues(fields);
            this.DataForm.Items.Clear();
            foreach (var field in fields)
            {
                this.DataForm.Items.Add(new DataFormTextItem { FieldName = field });
            }

            this.DataFormNameLabel.Text = form?.Title ?? "Your Data Form Renders Here.";
            model.ShowOfflineLabel = form == null;
            model.ShowSubmitButton = form != null;
            model.ShowInputView = false;
            model.ShowDataForm = true;
            this.BusyIndicator.IsVisible = this.BusyIndicator.IsRunning = false;
            return form?.Title;
        }

        /// <inheritdoc/>
        protected override void OnAttachedTo(SfAIAssistView bindable)
        {
            base.OnAttachedTo(bindable);
            this.Entry.TextChanged += this.OnEntryTextChanged;
            this.CreateButton.Clicked += this.OnCreateClicked;
            this.CloseButton.Clicked += this.OnCloseClicked;
            this.RefreshButton.Clicked += this.OnRefreshClicked;
            this.SubmitButton.Clicked += this.OnSubmitClicked;
            ((Layout)this.DataForm.Parent).Add(this.popup);
            this.AIActionButton.Command = new Command(() => this.DataFormGeneratorModel.ShowAssistView = true);
            bindable.Request += this.OnRequest;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SfAIAssistView bindable)
        {
            base.OnDetachingFrom(bindable);
            this.Entry.TextChanged -= this.OnEntryTextChanged;
            this.CreateButton.Clicked -= this.OnCreateClicked;
            this.CloseButton.Clicked -= this.OnCloseClicked;
            this.RefreshButton.Clicked -= this.OnRefreshClicked;
            this.SubmitButton.Clicked -= this.OnSubmitClicked;
            this.AIActionButton.Command = null;
            bindable.Request -= this.OnRequest;
        }

        private static DataFormTemplate? ParseForm(string answer)
        {
            var json = answer.Substring(Math.Max(0, answer.IndexOf('{')));
            return JsonSerializer.Deserialize<DataFormTemplate>(json.Substring(0, json.LastIndexOf('}') + 1));
        }

        private void OnEntryTextChanged(object? sender, TextChangedEventArgs e)
        {
            this.CreateButton.IsEnabled = !string.IsNullOrWhiteSpace(e.NewTextValue);
        }

        private async void OnCreateClicked(object? sender, EventArgs e)
        {
            await this.CreateDataFormAsync(this.Entry.Text);
        }

        private void OnCloseClicked(object? sender, EventArgs e)
        {
            this.DataFormGeneratorModel.ShowAssistView = false;
        }

        private void OnRefreshClicked(object? sender, EventArgs e)
        {
            this.DataFormGeneratorModel.Messages.Clear();
        }

        private void OnSubmitClicked(object? sender, EventArgs e)
        {
            string message = this.DataForm.Validate() ? "Your form has been saved!" : "Please fill in every field!";
            this.popup.ContentTemplate = new DataTemplate(() => new Label
            {
                Margin = new Thickness(5, 15, 5, 5),
                HorizontalTextAlignment = TextAlignment.Center,
                Text = message,
            });
            this.popup.Show();
        }

        private void OnRequest(object? sender, RequestEventArgs e)
        {
            // The response follows the request, which the assist view adds once this returns.
            ((BindableObject)sender!).Dispatcher.DispatchDelayed(TimeSpan.Zero, () => this.Respond(e.RequestItem));
        }

        /// <summary>
        /// Makes the form that a request asks for, and answers with what was made; without the AI
        /// service, a request that the offline forms can't meet is answered with the forms they hold.
        /// </summary>
        private async void Respond(IAssistItem request)
        {
            var title = await this.CreateDataFormAsync(request.Text);
            var text = title != null
                ? $"The {title} form has been created{(this.service.IsCredentialValid ? string.Empty : " from offline data")}."
                : $"The AI service is offline. Offline data can create these forms: {string.Join(", ", this.DataFormGeneratorModel.Templates.Select(template => template.Title))}.";
            this.DataFormGeneratorModel.Messages.Add(new AssistItem { Text = text, RequestItem = request });
        }
    }
}
