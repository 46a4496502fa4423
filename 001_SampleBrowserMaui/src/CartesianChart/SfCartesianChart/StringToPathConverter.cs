using System.Globalization;
using Microsoft.Maui.Controls.Shapes;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// Converts a legend item's path markup to the geometry that a path view draws: the converter
    /// parameter names the item's property that holds the markup, such as "PathData".
    /// </summary>
    public class StringToPathConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (parameter is string name)
            {
                value = value?.GetType().GetProperty(name)?.GetValue(value);
            }

            return value is string markup ? new PathGeometryConverter().ConvertFromInvariantString(markup) : null;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
