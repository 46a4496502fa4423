using System.Globalization;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// Picks a value out of a chart's item for a tooltip, trackball or legend template: the
    /// converter parameter is the path of the value, such as "Value" or "MarkerSettings.Stroke".
    /// </summary>
    public class TooltipValuesConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            foreach (var name in (parameter as string ?? string.Empty).Split('.', StringSplitOptions.RemoveEmptyEntries))
            {
                value = value?.GetType().GetProperty(name)?.GetValue(value);
            }

            return value;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
