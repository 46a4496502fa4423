using System.Globalization;

namespace SampleBrowser.Maui.Base.Converters
{
    /// <summary>
    /// Converts an image's file name, as the samples' data holds it, into an image source.
    /// </summary>
    public class SfImageSourceConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is string name && !string.IsNullOrEmpty(name)
                ? ImageSource.FromFile(Helper.GetSampleResourceImagePath(name))
                : null;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is FileImageSource source ? source.File : null;
        }
    }
}
