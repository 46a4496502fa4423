using System.Globalization;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.VerticalSlider
{
    /// <summary>
    /// Converts the "Shift edge labels inside" check box's state into the sliders' edge labels
    /// placement, both ways: checked shifts the first and last labels inside the track.
    /// </summary>
    public class BoolToEdgeLabelsPlacementConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is true ? SliderEdgeLabelsPlacement.Inside : SliderEdgeLabelsPlacement.Default;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is SliderEdgeLabelsPlacement.Inside;
        }
    }
}
