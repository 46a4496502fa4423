/*
 * Shows a request item's text in a selectable label that renders HTML and wraps by word. The
 * constructor builds the label and binds its Text to the item's Text. SetRequestTextViewStyle must
 * then be called with the assist view to bind text selection, highlight color and the request-item
 * color and font settings.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;


namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// View that holds the text message.
    /// </summary>
    internal sealed class RequestTextView : ContentView
    {
        #region Fields

        /// <summary>
        /// Created in the constructor, so it is already set before any styling call.
        /// </summary>
        private SelectableLabel? requestTextLabel;
        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestTextView"/> class.
        /// </summary>
        public RequestTextView()
        {
            // The label must exist before SetRequestTextViewStyle runs; otherwise the style
            // bindings would be skipped.
            InitializeTextViewLabel();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Binds six label properties to the assist view and its AssistStyle, all in the default
        /// mode, so later changes there update this label. Calling it again replaces the earlier
        /// bindings on those properties.
        /// </summary>
        internal void SetRequestTextViewStyle(SfAIAssistView assist)
        {
            // If the label is null, nothing is bound.
            if (requestTextLabel != null)
            {
                // The source here is the assist view itself, not AssistStyle, because
                // AllowTextSelection is a property of SfAIAssistView.
                requestTextLabel.SetBinding(
                  SelectableLabel.EnableTextSelectionProperty,
                   BindingHelper.CreateBinding<SfAIAssistView, bool>(
                       path: SfAIAssistView.AllowTextSelectionProperty.PropertyName,
                   converter: (assist) => assist.AllowTextSelection,
                   source: assist,
                   mode: Microsoft.Maui.Controls.BindingMode.Default));
                // The highlight color for selected text comes from the shared assist-view
                // selection color.
                requestTextLabel.SetBinding(
               SelectableLabel.HighLightTextColorProperty,
                   BindingHelper.CreateBinding<AssistStyle, Color>(
                       path: AssistStyle.AssistViewSelectionTextHighLightColorProperty.PropertyName,
                   converter: style => style.AssistViewSelectionTextHighLightColor,
                   source: assist.AssistStyle,
                   mode: Microsoft.Maui.Controls.BindingMode.Default));
                // This binding and the three after it follow the same pattern: each reads one
                // RequestItem setting from AssistStyle.
                requestTextLabel.SetBinding(
                  Label.TextColorProperty,
                      BindingHelper.CreateBinding<AssistStyle, Color>(
                          path: AssistStyle.RequestItemTextColorProperty.PropertyName,
                      converter: style => style.RequestItemTextColor,
                      source: assist.AssistStyle,
                      mode: Microsoft.Maui.Controls.BindingMode.Default));
                requestTextLabel.SetBinding(
                    Label.FontAttributesProperty,
                        BindingHelper.CreateBinding<AssistStyle, FontAttributes>(
                            path: AssistStyle.RequestItemFontAttributesProperty.PropertyName,
                        converter: style => style.RequestItemFontAttributes,
                        source: assist.AssistStyle,
                        mode: Microsoft.Maui.Controls.BindingMode.Default));
                requestTextLabel.SetBinding(
                    Label.FontSizeProperty,
                        BindingHelper.CreateBinding<AssistStyle, double>(
                            path: AssistStyle.RequestItemFontSizeProperty.PropertyName,
                        converter: style => style.RequestItemFontSize,
                        source: assist.AssistStyle,
                        mode: Microsoft.Maui.Controls.BindingMode.Default));
                requestTextLabel.SetBinding(
                    Label.FontFamilyProperty,
                        BindingHelper.CreateBinding<AssistStyle, string>(
                            path: AssistStyle.RequestItemFontFamilyProperty.PropertyName,
                        converter: style => style.RequestItemFontFamily,
                        source: assist.AssistStyle,
                        mode: Microsoft.Maui.Controls.BindingMode.Default));
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the label, sets its fixed layout values and makes it the view's only content.
        /// </summary>
        private void InitializeTextViewLabel()
        {
            requestTextLabel = new SelectableLabel();
            // With HTML text type, markup in the item text is rendered as formatting rather than
            // shown as literal tags.
            requestTextLabel.TextType = TextType.Html;
            requestTextLabel.LineBreakMode = LineBreakMode.WordWrap;
            // Line height is 1.6 on WinUI and 1.2 on all other platforms.
            requestTextLabel.LineHeight = Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.WinUI ? 1.6 : 1.2;
            requestTextLabel.CharacterSpacing = 0.15;
            // The binding source is the value of BindingContext at the moment this runs, which is
            // inside the constructor.
            requestTextLabel.SetBinding(
              Label.TextProperty,
                  BindingHelper.CreateBinding<AssistItem, string>(
                      path: AssistItem.TextProperty.PropertyName,
                  converter: (item) => item.Text,
                  source: BindingContext));
            requestTextLabel.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            // The view's whole content is this single label.
            Content = requestTextLabel;
        }

        #endregion
    }
}
