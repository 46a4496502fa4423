using System.Globalization;

namespace SampleBrowser.Maui.Base.Converters
{
    /// <summary>
    /// Converts a label's text into whether it is the given folder name, so that a style can set
    /// that folder's name apart.
    /// </summary>
    public class FolderNameToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets the folder name.
        /// </summary>
        public string? FolderName { get; set; }

        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is string text && text == this.FolderName;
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
