/*
 * Turns a bound image file name into an image streamed from the app package, resolving the path
 * through ValueConverterHelper.GetResourcePath. If the path is empty or no stream opens, the
 * original value is returned; ConvertBack passes values through unchanged.
 */
using System.Globalization;

namespace SampleBrowser.Maui.ListView.SfListView
{
    public class DocumentImageSourceConverter : IValueConverter
    {
        public object? Convert(object? value, Type resultType, object? parameter, CultureInfo culture)
        {
            if (value is string source)
            {
                string updatedPath=ValueConverterHelper.GetResourcePath(source);

                if (!string.IsNullOrEmpty(updatedPath))
                {
                    // Blocks on the asynchronous open so that Convert can return a finished value
                    // directly.
                    var stream = FileSystem.Current.OpenAppPackageFileAsync(updatedPath)?.Result;

                    if (stream is not null)
                        return ImageSource.FromStream(() => stream);                    
                }
            }

            return value;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value;
        }
    }

}
