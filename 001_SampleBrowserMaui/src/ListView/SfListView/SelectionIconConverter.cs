/*
 * Maps a selection state to a one-character glyph string built from a Unicode code point. True,
 * false and any other value (such as null) each get a different code point; ConvertBack returns
 * the value unchanged.
 */
using System.Globalization;

namespace SampleBrowser.Maui.ListView.SfListView
{
    public class SelectionIconConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if(value is bool isAllSelected && isAllSelected is true)
            {
                return char.ConvertFromUtf32(0xf005);
            }
            else if (value is bool isPartialChecked && isPartialChecked is false)
            {
                return char.ConvertFromUtf32(0xf0c8);
            }
            else
                return char.ConvertFromUtf32(0xf096);
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
