using System.Globalization;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Shows a card's image only when the card has one.
    /// </summary>
    internal sealed class CardImageVisibilityConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is ImageSource;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Shows a card's subtitle only when the card has one.
    /// </summary>
    internal sealed class CardSubTitleVisibilityConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value as string);
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
