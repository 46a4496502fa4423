/*
 * Styles the author name shown on a response item: SetStyle binds a given label's text color, font
 * attributes, font family and font size to the assist view's AssistStyle.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents the response author view.
    /// </summary>
    public sealed class ResponseAuthorView : ContentView
    {
        #region Internal Methods

        /// <summary>
        /// The label is passed in and not owned by this view, and nothing happens when it is null.
        /// The assist view is dereferenced without a check, so it must not be null.
        /// </summary>
        internal void SetStyle(SfAIAssistView assistView, SfLabel responseAuthor)
        {
            if (responseAuthor is not null)
            {
                responseAuthor.SetBinding(SfLabel.TextColorProperty, BindingHelper.CreateBinding("ResponseItemAuthorTextColor", (AssistStyle style) => style.ResponseItemAuthorTextColor, null, BindingMode.Default, null, null, assistView.AssistStyle));
                responseAuthor.SetBinding(SfLabel.FontAttributesProperty, BindingHelper.CreateBinding("ResponseItemAuthorFontAttributes", (AssistStyle style) => style.ResponseItemAuthorFontAttributes, null, BindingMode.Default, null, null, assistView.AssistStyle));
                responseAuthor.SetBinding(SfLabel.FontFamilyProperty, BindingHelper.CreateBinding("ResponseItemAuthorFontFamily", (AssistStyle style) => style.ResponseItemAuthorFontFamily, null, BindingMode.Default, null, null, assistView.AssistStyle));
                responseAuthor.SetBinding(SfLabel.FontSizeProperty, BindingHelper.CreateBinding("ResponseItemAuthorFontSize", (AssistStyle style) => style.ResponseItemAuthorFontSize, null, BindingMode.Default, null, null, assistView.AssistStyle));
            }
        }
        #endregion
    }
}
