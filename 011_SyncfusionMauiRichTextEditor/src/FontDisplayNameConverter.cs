using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Converts a font style to its display name for toolbar items.
    /// </summary>
    internal class FontDisplayNameConverter : IValueConverter
    {
        /// <summary>
        /// Converts a font style to its display name for toolbar items.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The display name of the font style, or an empty string if the value is not a font style.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a RichTextEditorFontStyle, including null, shows as an empty
            // label.
            return value is RichTextEditorFontStyle fontStyle ? fontStyle.DisplayText : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // DoNothing leaves the source unchanged, so the label is display-only.
            return Binding.DoNothing;
        }
    }
}
