/*
 * Binds an author label's text color, font attributes, font size and font family to the
 * request-item author settings on an assist view's AssistStyle, so later style changes reach the
 * label. The view holds no content or state of its own, and SetStyle only acts on the label it is
 * given.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// View that holds the author details for Request item.
    /// </summary>
    public sealed class RequestAuthorView : ContentView
    {
        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestAuthorView"/> class.
        /// </summary>
        public RequestAuthorView()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Applies the four author bindings to the given label, each with the assist view's
        /// AssistStyle as source and the default binding mode. The assist argument must be non-null
        /// because its AssistStyle is read directly. Calling this again replaces any earlier
        /// binding on the same label properties.
        /// </summary>
        internal void SetStyle(SfAIAssistView assist, SfLabel? authorLabel)
        {
            // A null label makes the call a no-op, so callers may pass an optional label without
            // checking it first.
            if (authorLabel != null)
            {
                // The text color comes from RequestItemAuthorTextColor.
                authorLabel.SetBinding(
                   Label.TextColorProperty,
                   BindingHelper.CreateBinding<AssistStyle, Color>(
                       path: AssistStyle.RequestItemAuthorTextColorProperty.PropertyName,
                   converter: style => style.RequestItemAuthorTextColor,
                   source: assist.AssistStyle,
                   mode: Microsoft.Maui.Controls.BindingMode.Default));
                // The bold or italic setting comes from RequestItemAuthorFontAttributes.
                authorLabel.SetBinding(
                 Label.FontAttributesProperty,
                     BindingHelper.CreateBinding<AssistStyle, FontAttributes>(
                         path: AssistStyle.RequestItemAuthorFontAttributesProperty.PropertyName,
                     converter: style => style.RequestItemAuthorFontAttributes,
                     source: assist.AssistStyle,
                     mode: Microsoft.Maui.Controls.BindingMode.Default));
                // The size comes from RequestItemAuthorFontSize, typed as double to match
                // Label.FontSize.
                authorLabel.SetBinding(
                    Label.FontSizeProperty,
                        BindingHelper.CreateBinding<AssistStyle, double>(
                            path: AssistStyle.RequestItemAuthorFontSizeProperty.PropertyName,
                        converter: style => style.RequestItemAuthorFontSize,
                        source: assist.AssistStyle,
                        mode: Microsoft.Maui.Controls.BindingMode.Default));
                // The family name comes from RequestItemAuthorFontFamily.
                authorLabel.SetBinding(
                    Label.FontFamilyProperty,
                        BindingHelper.CreateBinding<AssistStyle, string>(
                            path: AssistStyle.RequestItemAuthorFontFamilyProperty.PropertyName,
                        converter: style => style.RequestItemAuthorFontFamily,
                        source: assist.AssistStyle,
                        mode: Microsoft.Maui.Controls.BindingMode.Default));
            }
        }

        #endregion
    }
}
