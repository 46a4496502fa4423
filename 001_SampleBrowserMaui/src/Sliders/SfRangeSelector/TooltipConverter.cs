using System.Globalization;

namespace SampleBrowser.Maui.Sliders.SfRangeSelector
{
    /// <summary>
    /// Gives the tooltip of the zooming sample's chart a point's date (parameter "X") or value
    /// (parameter "Y"), which the tooltip's labels then format.
    /// </summary>
    public class TooltipConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is not ChartDataModel point)
            {
                return value;
            }

            return parameter as string == "X" ? point.X : point.Y;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
