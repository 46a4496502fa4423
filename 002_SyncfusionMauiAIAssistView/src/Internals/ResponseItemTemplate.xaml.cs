using Microsoft.Maui.Controls.Xaml;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// Represents a class that is used to show the response message in text format.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class ResponseItemTemplate : AssistResponseTemplate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseItemTemplate" /> class.
        /// </summary>
        public ResponseItemTemplate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the default style for the AssistView.
        /// </summary>
        protected override sealed void SetStyle()
        {
            base.SetStyle();

            // This is the same bubble binding as the image template, so both kinds of reply share
            // one background setting on this AssistStyle.
            this.reponseMessageBorder?.SetBinding(Helpers.SfBorder.BackgroundProperty, Core.Internals.BindingHelper.CreateBinding<AssistStyle, Brush>("ResponseItemBackground", static (AssistStyle style) => style.ResponseItemBackground, source: AssistView.AssistStyle));

            // The null checks skip styling for any named view that is null.
            this.responseMessageLabel?.SetResponseTextViewStyle(this.AssistView);
        }
    }
}
