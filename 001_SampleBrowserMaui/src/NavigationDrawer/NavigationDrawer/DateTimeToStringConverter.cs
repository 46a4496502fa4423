using System.Globalization;

namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer
{
    /// <summary>
    /// Shows a mail's date in a mail row as its month and day, such as "Jan 10".
    /// </summary>
    public class DateTimeToStringConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToString("MMM d", culture) : value;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
