// Stand-in for Syncfusion.Maui.Core: a converter from a brush to its colour, for views that take a
// colour where a control gives a brush.
using System.Globalization;

namespace Syncfusion.Maui.Core.Converters
{
    /// <summary>
    /// Converts a brush to its colour: a solid brush's colour, or a gradient's first stop.
    /// </summary>
    public class BrushToColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value switch
            {
                SolidColorBrush solid => solid.Color,
                GradientBrush gradient when gradient.GradientStops.Count > 0 => gradient.GradientStops[0].Color,
                _ => null,
            };
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
