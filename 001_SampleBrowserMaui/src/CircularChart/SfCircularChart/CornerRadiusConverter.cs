using System.Globalization;

namespace SampleBrowser.Maui.CircularChart.SfCircularChart
{
    /// <summary>
    /// Converts the diameter of a doughnut's centre hole to the corner radius that rounds a square
    /// of that size into a circle: half the diameter.
    /// </summary>
    public class CornerRadiusConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return new CornerRadius(value is double size ? size / 2 : 0);
        }

        /// <inheritdoc/>
        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
