/*
 * Shows an assist item's error message as an icon beside selectable, word-wrapped text. The
 * constructor builds a two-column grid, with a fixed 20-unit icon column and a star column for the
 * text, and binds the text to the ErrorMessage of whatever AssistItem becomes the binding context.
 * The icon glyph, colors and fonts are added later by SetStyle, which binds both labels to the
 * assist view's AssistStyle. Because these are bindings, style changes reach the labels without
 * rebuilding the view.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView
{
    ///<summary>
    ///Gets you the error message.
    ///</summary>
    public sealed class ErrorMessageView : ContentView
    {
        /// <summary>
        /// To store the instance of main grid.
        /// </summary>
        private Grid mainGrid;
        /// <summary>
        /// To store the instance of error icon label.
        /// </summary>
        private Label errorIconLabel;
        /// <summary>
        /// To store the instance of selectable error label.
        /// </summary>
        private SelectableLabel errorMessageLabel;
        #region Constructor

        /// <summary>
        /// Creates both labels and the grid, then lays them out; the icon label has no text until
        /// SetStyle binds its glyph.
        /// </summary>
        public ErrorMessageView()
        {
            // The icon column is fixed at 20 wide, the message column takes all remaining width,
            // and 12 units of spacing separate them.
            mainGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition { Width = 20 },
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                RowSpacing = 0,
                ColumnSpacing = 12
            };
            // The icon is top-aligned, so it stays beside the first line when a long message wraps
            // onto several lines.
            errorIconLabel = new SfLabel()
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 22,
                WidthRequest = 20
            };
            errorMessageLabel = new SelectableLabel()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                CharacterSpacing = 0.15,
                LineHeight = Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.WinUI ? 1.6 : 1.2
            };
            InitializeErrorView();
        }
        #endregion


        /// <summary>
        /// Does nothing when the assist view or its AssistStyle is null, which leaves the labels
        /// with their default look. Each binding names the AssistStyle as its explicit source, so
        /// it does not depend on this view's binding context, which holds the item.
        /// </summary>
        internal void SetStyle(SfAIAssistView? assistView)
        {
            if (assistView is not null && assistView.AssistStyle is not null)
            {
                errorIconLabel.SetBinding(SfLabel.TextProperty, BindingHelper.CreateBinding("AssistViewErrorIcon", (AssistStyle style) => style.AssistViewErrorIcon, null, BindingMode.Default, null, null, assistView.AssistStyle));
                errorIconLabel.SetBinding(SfLabel.TextColorProperty, BindingHelper.CreateBinding("AssistViewErrorIconColor", (AssistStyle style) => style.AssistViewErrorIconColor, null, BindingMode.Default, null, null, assistView.AssistStyle));
                errorIconLabel.SetBinding(SfLabel.FontAttributesProperty, BindingHelper.CreateBinding("AssistViewErrorIconFontAttributes", (AssistStyle style) => style.AssistViewErrorIconFontAttributes, null, BindingMode.Default, null, null, assistView.AssistStyle));
                errorIconLabel.SetBinding(SfLabel.FontSizeProperty, BindingHelper.CreateBinding("AssistViewErrorIconFontSize", (AssistStyle style) => style.AssistViewErrorIconFontSize, null, BindingMode.Default, null, null, assistView.AssistStyle));
                errorIconLabel.SetBinding(SfLabel.FontFamilyProperty, BindingHelper.CreateBinding("AssistViewErrorIconFontFamily", (AssistStyle style) => style.AssistViewErrorIconFontFamily, null, BindingMode.Default, null, null, assistView.AssistStyle));

                // The message label gets only color and font bindings here; its text stays bound
                // to the item's ErrorMessage, as set up in InitializeErrorView.
                errorMessageLabel.SetBinding(SelectableLabel.TextColorProperty, BindingHelper.CreateBinding("AssistViewErrorMessageTextColor", (AssistStyle style) => style.AssistViewErrorMessageTextColor, null, BindingMode.Default, null, null, assistView.AssistStyle));
                errorMessageLabel.SetBinding(SelectableLabel.FontAttributesProperty, BindingHelper.CreateBinding("AssistViewErrorMessageFontAttributes", (AssistStyle style) => style.AssistViewErrorMessageFontAttributes, null, BindingMode.Default, null, null, assistView.AssistStyle));
                errorMessageLabel.SetBinding(SelectableLabel.FontSizeProperty, BindingHelper.CreateBinding("AssistViewErrorMessageFontSize", (AssistStyle style) => style.AssistViewErrorMessageFontSize, null, BindingMode.Default, null, null, assistView.AssistStyle));
                errorMessageLabel.SetBinding(SelectableLabel.FontFamilyProperty, BindingHelper.CreateBinding("AssistViewErrorMessageFontFamily", (AssistStyle style) => style.AssistViewErrorMessageFontFamily, null, BindingMode.Default, null, null, assistView.AssistStyle));
            }
        }

        /// <summary>
        /// Runs once, from the constructor. The text binding has no explicit source, so it resolves
        /// against the inherited binding context, which is expected to be an AssistItem.
        /// </summary>
        private void InitializeErrorView()
        {
            errorMessageLabel.SetBinding(SelectableLabel.TextProperty, BindingHelper.CreateBinding("ErrorMessage", (AssistItem item) => item.ErrorMessage));
            // The icon goes in column 0 and the message in column 1, both in the grid's single
            // row.
            mainGrid.Add(errorIconLabel, 0, 0);
            mainGrid.Add(errorMessageLabel, 1, 0);
            Content = mainGrid;
        }
    }
}
