/*
 * Builds the view for a request item that carries an image and text. Its style override first
 * applies the base styling, then shows the request content and styles the bubble, image and text
 * from the owning assist view.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// Represents the RequestImageItemTemplate.
    /// </summary>
    public sealed partial class RequestImageItemTemplate : AssistRequestTemplate
    {
        public RequestImageItemTemplate()
        {
            this.InitializeComponent();
        }

        /// <inheritdoc/>
        protected sealed override void SetStyle()
        {
            base.SetStyle();
            this.requestContentView.IsVisible = true;
            // The background is bound rather than assigned, so the border can follow later changes
            // to RequestItemBackground on this AssistStyle instance.
            this.requestMessageBorder.SetBinding(Border.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>(nameof(AssistStyle.RequestItemBackground), (style) => style.RequestItemBackground, source: this.AssistView.AssistStyle));
            this.requestAssistImageView.SetProperties(this.AssistView);
            this.requestMessageLabel.SetRequestTextViewStyle(this.AssistView);
        }
    }
}
