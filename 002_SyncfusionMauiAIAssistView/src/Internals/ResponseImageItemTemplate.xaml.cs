using Microsoft.Maui.Controls.Xaml;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// Represents a class that is used to show the response message with an image.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class ResponseImageItemTemplate : AssistResponseTemplate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseImageItemTemplate"/> class.
        /// </summary>
        public ResponseImageItemTemplate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the default style for the AssistView.
        /// </summary>
        protected override sealed void SetStyle()
        {
            base.SetStyle();

            // Bind rather than assign, so the bubble follows ResponseItemBackground on the
            // AssistStyle read here; the string names the property the binding watches.
            this.reponseMessageBorder?.SetBinding(Helpers.SfBorder.BackgroundProperty, Core.Internals.BindingHelper.CreateBinding<AssistStyle, Brush>("ResponseItemBackground", static (AssistStyle style) => style.ResponseItemBackground, source: AssistView.AssistStyle));

            // The image view and the caption below it each take their own settings from the
            // AssistView.
            this.responseAssistImageView?.SetProperties(this.AssistView);

            this.responseMessageLabel?.SetResponseTextViewStyle(this.AssistView);
        }
    }
}
