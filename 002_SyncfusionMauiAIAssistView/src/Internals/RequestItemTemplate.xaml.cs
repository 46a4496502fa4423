/*
 * Builds the view for a text-only request item; it matches the image template except that no image
 * view is set up, so only the bubble background and text style come from the assist view.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// Represents the RequestItemTemplate.
    /// </summary>
    public sealed partial class RequestItemTemplate : AssistRequestTemplate
    {
        public RequestItemTemplate()
        {
            this.InitializeComponent();
        }

        /// <inheritdoc/>
        protected sealed override void SetStyle()
        {
            // Base styling runs first so that the settings below are applied after it.
            base.SetStyle();
            this.requestContentView.IsVisible = true;
            this.requestMessageBorder.SetBinding(Border.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>(nameof(AssistStyle.RequestItemBackground), (style) => style.RequestItemBackground, source: this.AssistView.AssistStyle));
            this.requestMessageLabel.SetRequestTextViewStyle(this.AssistView);
        }
    }
}
