using Syncfusion.Maui.AIAssistView;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    /// <summary>
    /// The assist view of the control template sample. Its control template is the sample's own:
    /// a template that brings no view of its own leaves the layout to this view, which shows the
    /// conversation while the chat tab is active and the compose options while the compose tab is.
    /// </summary>
    public class CustomAssistView : global::Syncfusion.Maui.AIAssistView.SfAIAssistView
    {
        private AssistViewChat? chat;

        private ControlTemplate? layoutTemplate;

        /// <inheritdoc/>
        protected override AssistViewChat CreateAssistChat()
        {
            return this.chat = base.CreateAssistChat();
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == ControlTemplateProperty.PropertyName && this.ControlTemplate?.LoadTemplate == null)
            {
                this.ControlTemplate = this.layoutTemplate ??= new ControlTemplate(this.CreateLayout);
            }
        }

        private View CreateLayout()
        {
            var chatView = new ContentView { Content = this.chat };
            chatView.SetBinding(IsVisibleProperty, nameof(ControlTemplateViewModel.IsActiveChatView));
            var composeView = new ComposeView();
            composeView.SetBinding(IsVisibleProperty, nameof(ControlTemplateViewModel.IsActiveComposeView));
            var layout = new Grid { Children = { chatView, composeView } };
            layout.SetBinding(BindingContextProperty, new Binding(nameof(this.BindingContext), source: this));
            return layout;
        }
    }
}
