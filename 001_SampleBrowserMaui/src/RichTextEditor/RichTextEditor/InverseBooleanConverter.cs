/*
 * Negates a bound boolean in both binding directions.
 */
using System.Globalization;

namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    /// <summary>
    /// Converts a boolean into its opposite, both ways.
    /// </summary>
    public class InverseBooleanConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Values that are not booleans, null included, pass through unchanged.
            return value is bool flag ? !flag : value;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Negation undoes itself, so converting back is the same step: false becomes true
            // again.
            return Convert(value, targetType, parameter, culture);
        }
    }
}
