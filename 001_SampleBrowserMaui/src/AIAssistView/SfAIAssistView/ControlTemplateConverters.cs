using System.Globalization;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    /// <summary>
    /// Shows the active tab's label in bold.
    /// </summary>
    public class FontAttributeConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is true ? FontAttributes.Bold : FontAttributes.None;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is FontAttributes.Bold;
        }
    }

    /// <summary>
    /// Colours a navigation arrow as enabled or not.
    /// </summary>
    public class NavigationColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is true ? Color.FromArgb("#49454F") : Color.FromArgb("#611C1B1F");
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
