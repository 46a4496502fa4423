using System.Globalization;

namespace SampleBrowser.Maui.Base.Converters
{
    /// <summary>
    /// Converts a value into whether it is there: false for null or empty text, true otherwise.
    /// </summary>
    public class ObjectToBoolConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is string text ? !string.IsNullOrEmpty(text) : value != null;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
