// Stand-in for Syncfusion.Maui.Core: the converter that turns a boolean into its opposite.
using System.Globalization;

namespace Syncfusion.Maui.Core.Converters
{
    /// <summary>
    /// Converts a boolean into its opposite, both ways.
    /// </summary>
    public class InvertedBoolConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is bool flag ? !flag : value;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return this.Convert(value, targetType, parameter, culture);
        }
    }
}
