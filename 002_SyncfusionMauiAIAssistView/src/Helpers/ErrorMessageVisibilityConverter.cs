using Microsoft.Maui.Controls;
using System;
using System.Globalization;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Converts an error message string into a visibility flag.
    /// Used to bind visibility properties in the UI based on whether an error message is present.
    /// </summary>
    internal sealed class ErrorMessageVisibilityConverter : IValueConverter
    {
        /// <inheritdoc />
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Null, non-string and empty values all count as having no error.
            var isVisible = value as string is { Length: > 0 } message;

            // Invert if the converter parameter is "invert"
            if (string.Equals(parameter as string, "invert", StringComparison.OrdinalIgnoreCase))
            {
                isVisible = !isVisible;
            }

            return isVisible;
        }

        /// <inheritdoc />
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // One-way binding only
            return null;
        }
    }
}
