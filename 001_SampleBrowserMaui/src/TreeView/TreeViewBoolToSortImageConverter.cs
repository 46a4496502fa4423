using System.Globalization;

namespace SampleBrowser.Maui.TreeView
{
    /// <summary>
    /// Converts whether the nodes are sorted ascending into the sort icon's glyph: an up arrow for
    /// ascending, a down arrow for descending, and none when the value is not a bool.
    /// </summary>
    public class TreeViewBoolToSortImageConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is bool ascending ? (ascending ? "\u2191" : "\u2193") : string.Empty;
        }

        /// <summary>
        /// One-way only; the value is returned unchanged.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

