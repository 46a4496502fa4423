/*
 * Hosts the response suggestions in a scroll view and builds the item template for the chip group
 * that lists them. DefineSuggestionTemplateAndSetStyle stores the assist view, chip group and chip
 * layout, binds the group's background to the assist style, and then picks a template. It uses the
 * assist view's ResponseSuggestionTemplate when one is set, and a built-in one otherwise. The
 * built-in template wraps a two-column grid in a rounded border, with an optional image on the
 * left and the suggestion text on the right. Item bindings resolve against each AssistSuggestion,
 * while colors and fonts bind to the assist view's AssistStyle as an explicit source.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents the view that displays response suggestion view.
    /// </summary>
    internal sealed class SuggestionScrollView : ScrollView
    {
        /// <summary>
        /// Stores the AIAssistView.
        /// </summary>
        private SfAIAssistView? aiAssistView;

        /// <summary>
        /// Stores the suggestionChipGroup.
        /// </summary>
        private AssistViewChipGroup? suggestionChipGroup;

        /// <summary>
        /// Stores the chipLayout.
        /// </summary>
        private SfStackLayout? chipLayout;

        /// <summary>
        /// Initializes a new instance of the <see cref="SuggestionScrollView" /> class.
        /// </summary>
        public SuggestionScrollView()
        {
            // The vertical bar is always shown. The horizontal bar is hidden on WinUI and always
            // shown on other platforms.
            this.VerticalScrollBarVisibility = ScrollBarVisibility.Always;
            this.HorizontalScrollBarVisibility = DeviceInfo.Platform == DevicePlatform.WinUI ? ScrollBarVisibility.Never : ScrollBarVisibility.Always;
        }

        /// <summary>
        /// Define and Set DataTemplate for suggestion.
        /// </summary>
        /// <param name="assistView">AIAssistView.</param>
        /// <param name="chipGroup">The suggestion chip group.</param>
        /// <param name="layout">The chip layout.</param>
        internal void DefineSuggestionTemplateAndSetStyle(SfAIAssistView assistView, AssistViewChipGroup chipGroup, SfStackLayout layout)
        {
            // The fields are assigned before the null check, so they are stored even on an early
            // return. The template and view factory methods below read them later.
            this.suggestionChipGroup = chipGroup;
            this.aiAssistView = assistView;
            this.chipLayout = layout;
            // Without the assist view's chat component, neither the background binding nor the
            // template is set up.
            if (this.aiAssistView == null || this.aiAssistView.AssistViewChat == null)
            {
                return;
            }

            // AssistStyle is the binding source, so the group's background follows
            // AssistViewSuggestionListBackground rather than the group's own binding context.
            this.suggestionChipGroup?.SetBinding(VisualElement.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("AssistViewSuggestionListBackground", (style) => style.AssistViewSuggestionListBackground, null, BindingMode.Default, null, null, this.aiAssistView.AssistStyle));
            this.CreateAssistItemSuggestionsTemplate();
        }

        /// <summary>
        /// Defines the suggestion view template.
        /// </summary>
        private void CreateAssistItemSuggestionsTemplate()
        {
            if (this.aiAssistView == null || this.suggestionChipGroup == null)
            {
                return;
            }

            // A user template takes priority; the built-in view is used only when
            // ResponseSuggestionTemplate is null.
            if (this.aiAssistView.ResponseSuggestionTemplate != null)
            {
                this.suggestionChipGroup.ItemTemplate = this.aiAssistView.ResponseSuggestionTemplate;
                if (this.chipLayout != null)
                {
                    // With a custom template, the chip layout's shadow is removed.
                    this.chipLayout.Shadow = null;
                }
            }
            else
            {
                // The factory runs for each suggestion item, so every item gets its own new
                // border, grid, image and label.
                this.suggestionChipGroup.ItemTemplate = new DataTemplate(() =>
                {
                    return CreateAssistItemSuggestionView();
                });
            }
        }

        /// <summary>
        /// CreateSuggestionView.
        /// </summary>
        /// <returns>Returns the suggestion view of AssistView.</returns>
        private View? CreateAssistItemSuggestionView()
        {
            if (this.aiAssistView == null)
            {
                return null;
            }

            SfBorder border = CreateSuggestionBorder();

            // The padding is 12 horizontally and 8 vertically. Column 0 sizes to the image (24
            // wide plus an 8 right margin, 32 in total), and column 1 takes the remaining width
            // for the label.
            SfGrid suggestionItemLayout = new SfGrid
            {
                Padding = new Thickness(12, 8),
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            // Each child sets its own column inside its factory method (image 0, label 1), so the
            // order of these Add calls does not decide placement.
            suggestionItemLayout.Children.Add(CreateSuggestionImage());
            suggestionItemLayout.Children.Add(CreateSuggestionLabel());

            border.Content = suggestionItemLayout;
            return border;
        }

        /// <summary>
        /// Creates the border that wraps each suggestion item.
        /// </summary>
        /// <returns>The configured <see cref="SfBorder"/>.</returns>
        private SfBorder CreateSuggestionBorder()
        {
            // The stroke is transparent and zero thick, so only the background, rounded at radius
            // 8, is visible.
            SfBorder border = new SfBorder
            {
                StrokeShape = new RoundRectangle { CornerRadius = 8 },
                Stroke = Colors.Transparent,
                StrokeThickness = 0
            };

            if (this.aiAssistView != null)
            {
                // Without a stored assist view this binding is skipped and the border keeps its
                // default background.
                border.SetBinding(VisualElement.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("AssistViewSuggestionListItemBackground", (style) => style.AssistViewSuggestionListItemBackground, null, BindingMode.Default, null, null, this.aiAssistView.AssistStyle));
            }

            return border;
        }

        /// <summary>
        /// Creates the image shown next to a suggestion's text.
        /// </summary>
        /// <returns>The configured <see cref="SfImage"/>.</returns>
        private SfImage CreateSuggestionImage()
        {
            SfImage image = new SfImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 24,
                WidthRequest = 24,
                Margin = new Thickness(0, 0, 8, 0),
                Aspect = Aspect.AspectFill
            };

            // No source is passed, so the image source resolves against the item's binding
            // context, the AssistSuggestion.
            image.SetBinding(Image.SourceProperty, BindingHelper.CreateBinding<AssistSuggestion, ImageSource>("ImageSource", (suggest) => suggest.ImageSource));
            // The path "." binds the whole suggestion object, and
            // SuggestionItemImageVisibilityConverter turns it into the image's visibility.
            image.SetBinding(VisualElement.IsVisibleProperty, BindingHelper.CreateBinding<AssistSuggestion, AssistSuggestion>(".", (value) => { return value; }, null, BindingMode.Default, new SuggestionItemImageVisibilityConverter()));
            SfGrid.SetColumn(image, 0);

            return image;
        }

        /// <summary>
        /// Creates the text label shown for each suggestion item.
        /// </summary>
        /// <returns>The configured <see cref="SfLabel"/>.</returns>
        private SfLabel CreateSuggestionLabel()
        {
            // The text is centered both ways, with 0.15 character spacing and a 1.2 line height,
            // the same values ResponseTextView uses for response text on non-WinUI platforms.
            SfLabel subTextLabel = new SfLabel
            {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                CharacterSpacing = 0.15,
                LineHeight = 1.2,
            };

            // The text comes from the item's AssistSuggestion. The style bindings below take
            // AssistStyle as an explicit source instead.
            subTextLabel.SetBinding(Label.TextProperty, BindingHelper.CreateBinding<AssistSuggestion, string>("Text", (suggestion) => suggestion.Text));
            if (this.aiAssistView != null)
            {
                subTextLabel.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewSuggestionListItemTextColor", (style) => style.AssistViewSuggestionListItemTextColor, null, BindingMode.Default, null, null, this.aiAssistView.AssistStyle));
                subTextLabel.SetBinding(Label.FontSizeProperty, BindingHelper.CreateBinding<AssistStyle, double>("AssistViewSuggestionListItemFontSize", (style) => style.AssistViewSuggestionListItemFontSize, null, BindingMode.Default, null, null, this.aiAssistView.AssistStyle));
                subTextLabel.SetBinding(Label.FontFamilyProperty, BindingHelper.CreateBinding<AssistStyle, string>("AssistViewSuggestionListItemFontFamily", (style) => style.AssistViewSuggestionListItemFontFamily, null, BindingMode.Default, null, null, this.aiAssistView.AssistStyle));
                // Font attributes come from AssistViewHeaderSuggestionItemFontAttribute, while
                // color, size and family use the SuggestionListItem properties.
                subTextLabel.SetBinding(Label.FontAttributesProperty, BindingHelper.CreateBinding<AssistStyle, FontAttributes>("AssistViewHeaderSuggestionItemFontAttribute", (style) => style.AssistViewHeaderSuggestionItemFontAttribute, null, BindingMode.Default, null, null, this.aiAssistView.AssistStyle));
            }
            // Places the label in the star-width column, so it fills the width the image leaves.
            SfGrid.SetColumn(subTextLabel, 1);

            return subTextLabel;
        }
    }
}
