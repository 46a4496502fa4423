using System.Globalization;

namespace SampleBrowser.Maui.Base.Converters
{
    /// <summary>
    /// Converts a boolean into one of two colors named by the parameter, "TrueColor/FalseColor".
    /// </summary>
    public class BoolToColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            var names = (parameter as string ?? "Black/Transparent").Split('/');
            var name = value is true ? names[0] : names[names.Length - 1];
            return new SolidColorBrush(Color.Parse(name));
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
