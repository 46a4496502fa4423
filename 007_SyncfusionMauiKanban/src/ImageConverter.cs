/*
 * Turns an image path string into an image source loaded from embedded resources, or reports
 * whether a value is a non-blank string. With no parameter and a dotted path of three or more
 * parts, the leading parts name the assembly to load and the last two name the image file, whose
 * resource lives under that assembly's Resources.Images folder.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Kanban
{
    internal class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null && value is string path && !string.IsNullOrWhiteSpace(path))
            {
                var values = path.Split('.');
                // For example, "MyApp.Assets.logo.png" loads assembly "MyApp.Assets" and looks up
                // image "logo.png"; "logo.png" has only two parts and is returned as is.
                if (values.Length > 2)
                {
                    var assemblyFullName = string.Join(".", values.Take(values.Length - 2));
                    var assemblyName = values[values.Length - 2] + "." + values.Last();

                    Assembly assembly;
                    try
                    {
                        assembly = Assembly.Load(assemblyFullName);
                    }
                    catch (IOException)
                    {
                        // Leading parts that name no loadable assembly, as in "photo.v2.png", make
                        // a plain file name, which passes through unchanged.
                        return path;
                    }

                    string? baseAssemblyName = assembly.GetName().Name;
                    // The prefix is the simple name reported by the loaded assembly, not the
                    // joined string.
                    string resourceId = baseAssemblyName + ".Resources.Images." + assemblyName;

                    return ImageSource.FromResource(resourceId, assembly);
                }

                return path;
            }

            // With a parameter given, or a non-string or blank value, the result is a bool.
            return !string.IsNullOrWhiteSpace(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
