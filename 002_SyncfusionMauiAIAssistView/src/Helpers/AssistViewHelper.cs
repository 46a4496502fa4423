/*
 * Binding value converters that turn assist items, suggestions and like states into the visibility
 * flags, sizes, colors, glyphs and orientations that the assist view's templates bind to. Each
 * converter reads the bound value and, for some, the ConverterParameter (a response template, the
 * SfAIAssistView, a border or a string key). When the input is null or of another type, it falls
 * back to a hidden, zero, transparent, null or vertical result. SuggestionViewVisibilityConverter
 * also changes layout on the template it is passed while it computes visibility. Every ConvertBack
 * only returns a constant, so these bindings work one way.
 */
using System.Globalization;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using Syncfusion.Maui.AIAssistView.Internals;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    #region SuggestionViewVisibilityConverter
    /// <summary>
    /// Decides whether a response's suggestion area is shown, and as a side effect arranges that
    /// area inside the response template passed as the ConverterParameter.
    /// </summary>
    internal sealed class SuggestionViewVisibilityConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null)
            {
                AssistItemSuggestion? e = value as AssistItemSuggestion;
                AssistResponseTemplate? responseTemplate = parameter as AssistResponseTemplate;
                // Without the template there is nothing to lay out, and without an item list there
                // is nothing to show, so the area stays hidden.
                if (responseTemplate == null || e == null || e.Items == null)
                {
                    return false;
                }

                // An empty Items list also falls through to the final false, so the suggestion
                // area appears only when there is at least one suggestion.
                if (e.Items.Count > 0)
                {
                    // The scroll direction mirrors the suggestion orientation; any value other
                    // than Horizontal scrolls vertically.
                    responseTemplate.suggestionView.Orientation = e.Orientation == SuggestionsOrientation.Horizontal ? ScrollOrientation.Horizontal : ScrollOrientation.Vertical;
                    if (e.Orientation == SuggestionsOrientation.Horizontal)
                    {
                        // Horizontal suggestions span two grid columns so the row can run across
                        // the full response width; vertical ones stay in a single column.
                        Grid.SetColumnSpan(responseTemplate.responseSuggestionView, 2);
                        if (DeviceInfo.Platform == DevicePlatform.WinUI)
                        {
                            // WinUI breaks without throwing exception if there are more items to display and break the alignment. So, a padding is given to overcome this issue.
                            responseTemplate.suggestionView.Padding = new Thickness(0, 0, 0, 16);
                        }
                    }
                    else
                    {
                        Grid.SetColumnSpan(responseTemplate.responseSuggestionView, 1);
                    }

                    e = null;
                    responseTemplate = null;

                    return true;
                }
            }

            return false;
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return false;
        }
        #endregion
    }
    #endregion

    #region ActionLikeIconColorConverter
    /// <summary>
    /// Colors the like icon from the assist view's style, which arrives as the ConverterParameter.
    /// </summary>
    internal sealed class ActionLikeIconColorConverter : IValueConverter
    {
        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // With no assist view or no style, the icon is drawn transparent and so stays
            // invisible.
            if (parameter is not SfAIAssistView aiAssistView || aiAssistView?.AssistStyle is null)
            {
                return Colors.Transparent;
            }

            // Only IsLiked == true gives the selected like color; false (disliked) and null (no
            // choice) both use the normal icon color.
            return (bool?)value == true ? aiAssistView.AssistStyle.SelectedLikeIconColor : aiAssistView.AssistStyle.NormalActionViewIconColor;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return Colors.Transparent;
        }
    }
    #endregion

    #region ActionDislikeIconColorConverter
    /// <summary>
    /// Counterpart of the like color converter for the dislike icon.
    /// </summary>
    internal sealed class ActionDislikeIconColorConverter : IValueConverter
    {
        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (parameter is not SfAIAssistView aiAssistView || aiAssistView?.AssistStyle is null)
            {
                return Colors.Transparent;
            }

            // A dislike is stored as IsLiked == false, so only false selects the dislike color;
            // true and null fall back to the normal color.
            return (bool?)value == false ? aiAssistView.AssistStyle.SelectedDislikeIconColor : aiAssistView.AssistStyle.NormalActionViewIconColor;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return Colors.Transparent;
        }
    }
    #endregion

    #region ActionLikeDislikeIconConverter
    /// <summary>
    /// Chooses the font glyph for the like or dislike icon from the item's IsLiked value and a
    /// string key passed as the parameter.
    /// </summary>
    internal sealed class ActionIconConverter : IValueConverter
    {
        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // A missing or empty key returns null, so no glyph text is set.
            if (parameter is not string converterParameter || string.IsNullOrEmpty(converterParameter))
            {
                return null;
            }

            bool? selected = (bool?)value;

            // The key is compared case-sensitively; any non-empty key other than "Like" is handled
            // as the dislike icon.
            if (converterParameter == "Like")
            {
                // The first glyph of the pair is the selected state, used only when IsLiked is
                // true.
                return selected == true ? "\ue7a6" : "\ue7a3";
            }
            else
            {
                // For dislike, the selected glyph is used only when IsLiked is false; true and
                // null show the unselected glyph.
                return selected == false ? "\ue7a7" : "\ue7a4";
            }
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return null;
        }
    }
    #endregion

    #region ImageHeightConverter

    /// <summary>
    /// Gives the display height for an image item, supplying a platform default when no height has
    /// been set.
    /// </summary>
    internal sealed class ImageHeightConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null)
            {
                AssistImageItem? assistItem = value as AssistImageItem;

                if (assistItem is not null && assistItem.Source is not null)
                {
                    // A zero height is treated as "not specified" rather than as an actual size of
                    // zero.
                    if (assistItem.Size.Height == 0)
                    {
                        if (DeviceInfo.Platform == DevicePlatform.Android || DeviceInfo.Platform == DevicePlatform.iOS)
                        {
                            // Android and iOS get a smaller default (172) than other platforms
                            // (216) to suit narrower screens.
                            return 172d;
                        }

                        // Max height
                        return 216d;
                    }

                    // A height set on the item is used as is, with no clamping to the defaults.
                    return assistItem.Size.Height;
                }
            }

            return 0;
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return 0;
        }
        #endregion
    }
    #endregion

    #region ImageWidthConverter

    /// <summary>
    /// Width counterpart of ImageHeightConverter, following the same zero-means-default rule.
    /// </summary>
    internal sealed class ImageWidthConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null)
            {
                AssistImageItem? assistItem = value as AssistImageItem;

                if (assistItem is not null && assistItem.Source is not null)
                {
                    if (assistItem.Size.Width == 0)
                    {
                        if (DeviceInfo.Platform == DevicePlatform.Android || DeviceInfo.Platform == DevicePlatform.iOS)
                        {
                            // For example, an item whose Size is (0, 0) gets 250 wide on Android
                            // and iOS and 340 elsewhere.
                            return 250d;
                        }

                        // Max width
                        return 340d;
                    }

                    return assistItem.Size.Width;
                }
            }

            return 0;
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return 0;
        }
        #endregion
    }
    #endregion

    #region ImageMessageWidthConverter

    /// <summary>
    /// Sizes the border that wraps an image message; it reads the item from the border's
    /// BindingContext instead of from the bound value.
    /// </summary>
    internal sealed class ImageMessageWidthConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null && parameter is SfBorder border && border.BindingContext is AssistImageItem assistItem)
            {
                if (assistItem is not null && assistItem.Source is not null)
                {
                    if (assistItem.Size.Width == 0)
                    {
                        // These defaults equal the ImageWidthConverter defaults plus 18 (250 + 18
                        // = 268, 340 + 18 = 358), so the border stays 18 wider than the image.
                        return  DeviceInfo.Platform == DevicePlatform.Android || DeviceInfo.Platform == DevicePlatform.iOS ? 268d : 358d;
                    }
                    else
                    {
                        // For example, an image of width 200 gets a border width of 218.
                        return assistItem.Size.Width + 18;
                    }
                }
                else
                {
                    // -1 is the value MAUI uses for an unset size request, so the border falls
                    // back to its normal layout sizing.
                    return -1;
                }
            }

            return -1;
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return 0;
        }
        #endregion
    }
    #endregion

    #region AuthorNameVisibilityConverter
    /// <summary>
    /// Shows the author name only when the item has a profile whose Name is neither null nor empty.
    /// </summary>
    internal sealed class AuthorNameVisibilityConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null)
            {
                IAssistItem? e = value as IAssistItem;
                int check = 0;
                if ((e?.Profile != null && !string.IsNullOrEmpty(e.Profile.Name)))
                {
                    check = 1;
                }

                return check != 0;
            }
            else

                return false;
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return false;
        }
        #endregion
    }
    #endregion

    #region AvatarViewVisibilityConverter
    /// <summary>
    /// Shows the avatar only when the item has a profile with a non-null Avatar.
    /// </summary>
    internal sealed class AvatarViewVisibilityConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null)
            {
                IAssistItem? e = value as IAssistItem;
                int check = 0;

                if (e?.Profile != null && e?.Profile.Avatar != null)
                {
                    check = 1;
                }

                return check != 0;
            }
            else
            {
                return false;
            }
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return false;
        }
        #endregion
    }
    #endregion

    #region SuggestionViewOrientationConverter
    /// <summary>
    /// Maps the suggestion orientation to a stack layout orientation.
    /// </summary>
    internal sealed class SuggestionViewOrientationConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null)
            {
                if (value is SuggestionsOrientation)
                {
                    SuggestionsOrientation orientation = (SuggestionsOrientation)value;
                    return orientation == SuggestionsOrientation.Horizontal ? StackOrientation.Horizontal : StackOrientation.Vertical;
                }
            }

            // A null value or a value of any other type defaults to a vertical stack.
            return StackOrientation.Vertical;
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return StackOrientation.Vertical;
        }
        #endregion
    }
    #endregion

    #region TextMessageViewVisibilityConverter
    /// <summary>
    /// Shows the text message view only for a non-empty string; null and non-string values hide it.
    /// </summary>
    internal sealed class TextMessageViewVisibilityConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null && value is string text)
            {
                return !string.IsNullOrEmpty(text);
            }

            return false;
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return false;
        }
        #endregion
    }
    #endregion

    #region CardItemVisibilityConverter
    /// <summary>
    /// Shows the card area only when the bound value is a card list holding at least one card;
    /// values of other types count as empty.
    /// </summary>
    internal sealed class CardItemVisibilityConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null)
            {
                IList<Card>? cardList = value as IList<Card>;

                return cardList != null && cardList.Count > 0;
            }

            return false;
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return false;
        }
        #endregion
    }
    #endregion

    #region SuggestionItemImageVisibilityConverter
    /// <summary>
    /// Shows a suggestion's image only when the bound value is an ISuggestion with a non-null
    /// ImageSource.
    /// </summary>
    internal sealed class SuggestionItemImageVisibilityConverter : IValueConverter
    {
        #region IValueConverter

        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value != null && (value as ISuggestion)?.ImageSource != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return false;
        }
        #endregion
    }
    #endregion
}
