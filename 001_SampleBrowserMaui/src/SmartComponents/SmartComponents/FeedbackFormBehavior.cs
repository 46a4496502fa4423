using System.Text.Json;
using Microsoft.Maui.Controls.Internals;
using SampleBrowser.Maui.SmartComponents.SmartComponents.Model;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Runs the smart paste feedback form: a copy button copies its sample text; with the AI
    /// service, the smart paste button (shown only then) fills the form from the copied text,
    /// and without it the copied sample's values are filled from the offline data. Submit validates
    /// the form and the popup says whether the feedback went through. The mobile view's toggle
    /// hides or shows the sample texts.
    /// </summary>
    public class FeedbackFormBehavior : Behavior<SampleView>
    {
        private readonly AzureAIService service = new AzureAIService();

        private SampleView? sample;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.sample = bindable;

            // Attached in XAML before the view's content is made: the elements are joined once it is set.
            if (bindable.Content == null)
            {
                bindable.PropertyChanged += this.OnSamplePropertyChanged;
            }
            else
            {
                this.Join(true);
            }
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.PropertyChanged -= this.OnSamplePropertyChanged;
            if (bindable.Content != null)
            {
                this.Join(false);
            }

            this.sample = null;
        }

        private void OnSamplePropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SampleView.Content) && this.sample!.Content != null)
            {
                this.sample.PropertyChanged -= this.OnSamplePropertyChanged;
                this.Join(true);
            }
        }

        /// <summary>
        /// Hooks or unhooks the handlers of the buttons; the smart paste button shows only with the AI service.
        /// </summary>
        private void Join(bool hook)
        {
            this.Find<Button>("onlineSmartPaste")!.IsVisible = this.service.IsCredentialValid;
            this.Hook("CopiedButton1", this.OnCopyClicked, hook);
            this.Hook("CopiedButton2", this.OnCopyClicked, hook);
            this.Hook("CopiedButton3", this.OnCopyClicked, hook);
            this.Hook("onlineSmartPaste", this.OnSmartPasteClicked, hook);
            this.Hook("submitButton", this.OnSubmitClicked, hook);
            this.Hook("CopiedDataViewButton", this.OnToggleClicked, hook);
        }

        private void Hook(string styleId, EventHandler handler, bool hook)
        {
            if (this.Find<Button>(styleId) is not Button button)
            {
                return;
            }

            if (hook)
            {
                button.Clicked += handler;
            }
            else
            {
                button.Clicked -= handler;
            }
        }

        private T? Find<T>(string styleId)
            where T : Element
        {
            // The XAML view's elements are found by their names; the view built in code has no
            // names, and gives its elements the same style ids.
            return NameScope.GetNameScope(this.sample!) != null
                ? this.sample!.FindByName(styleId) as T
                : this.sample!.GetVisualTreeDescendants().OfType<T>().FirstOrDefault(element => element.StyleId == styleId);
        }

        private FeedbackFormModel Model => (FeedbackFormModel)this.Find<SfDataForm>("feedbackForm")!.BindingContext;

        private async void OnCopyClicked(object? sender, EventArgs e)
        {
            var text = this.Find<Label>("InputData" + ((Button)sender!).AutomationId[^1])!.Text;
            await Clipboard.Default.SetTextAsync(text);
            if (!this.service.IsCredentialValid && FeedbackFormModel.GetOfflineFeedback(text) is FeedbackForm feedback)
            {
                this.Model.FeedbackForm = feedback;
            }
        }

        private async void OnSmartPasteClicked(object? sender, EventArgs e)
        {
            var copied = await Clipboard.Default.GetTextAsync();
            var answer = await this.service.GetAnswerAsync(
                $"Read the name, email, product name, product version and comments of this feedback: \"{copied}\". Answer with a JSON object with the fields Name, Email, ProductName, ProductVersion and Comments, and nothing else.");
            var json = answer.Substring(Math.Max(0, answer.IndexOf('{')));
            this.Model.FeedbackForm = JsonSerializer.Deserialize<FeedbackForm>(json.Substring(0, json.LastIndexOf('}') + 1)) ?? new FeedbackForm();
        }

        private void OnSubmitClicked(object? sender, EventArgs e)
        {
            string message = this.Find<SfDataForm>("feedbackForm")!.Validate() ? "Feedback submitted successfully!" : "Please enter the required details.";
            var popup = this.Find<SfPopup>("popup")!;
            popup.ContentTemplate = new DataTemplate(() => new Label
            {
                Margin = new Thickness(5, 15, 5, 5),
                HorizontalTextAlignment = TextAlignment.Center,
                Text = message,
            });
            popup.Show();
        }

        private void OnToggleClicked(object? sender, EventArgs e)
        {
            var texts = this.Find<ScrollView>("ScrollView_Mobile")!;
            texts.IsVisible = !texts.IsVisible;
        }
    }
}
