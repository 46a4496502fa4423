using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
namespace Syncfusion.Maui.RichTextEditor
{
    class AlignmentOptionConverter : IValueConverter
    {
        /// <summary>
        /// Converts a paragraph or text alignment value to a corresponding icon character.
        /// Supported alignment values are "left", "center", "right", and "justify".
        /// </summary>
        /// <param name="value"> The alignment value to convert.</param>
        /// <param name="targetType"> The target type for conversion.</param>
        /// <param name="parameter"> Additional parameters for conversion. </param>
        /// <param name="culture"> The culture information.</param>
        /// <returns> A string containing the corresponding icon character for the given alignment value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The icon characters are glyphs in the control's icon font; an unknown value or a
            // non-AlignmentOption gives an empty string, so no icon is drawn.
            return value is AlignmentOption alignmentOption ?
                      alignmentOption.Value switch
                      {
                          "left" => "\uE751",
                          "center" => "\uE752",
                          "right" => "\uE753",
                          "justify" => "\uE74F",
                          _ => string.Empty,
                      } : string.Empty;
        }

        /// <summary>
        /// DoNothing makes this a one-way binding from alignment to icon.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
