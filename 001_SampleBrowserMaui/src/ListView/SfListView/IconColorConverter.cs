/*
 * Picks an icon color from a selection state and the app's requested theme. True, false and any
 * other value (such as null) each map to their own dark-theme and light-theme color, so three
 * states give six colors.
 */
using System.Globalization;

namespace SampleBrowser.Maui.ListView.SfListView
{
    public class IconColorConverter : IValueConverter
    {
        public object? Convert(object? value, Type resultType, object? parameter, CultureInfo culture)
        {
            if (value is bool isAllSelected && isAllSelected is true)
            {
                // If Application.Current is null, this comparison is false and the light-theme
                // color is used.
                if (Application.Current?.RequestedTheme == AppTheme.Dark)
                {
                    return Color.FromArgb("#B6DB54");
                }
                else
                {
                    return Color.FromArgb("#699914");
                }
            }
            else if (value is bool isAllSelected1 && isAllSelected1 is false)
            {
                if (Application.Current?.RequestedTheme == AppTheme.Dark)
                {
                    return Color.FromArgb("#ffffff");
                }
                else
                {
                    return Color.FromArgb("#49454F");
                }
            }
            else
            {
                // Any value that is not a bool, including null, gets the muted pair below.
                if (Application.Current?.RequestedTheme == AppTheme.Dark)
                {
                    return Color.FromArgb("#DDDDDD");
                }
                else
                {
                    return Color.FromArgb("#999999");
                }
            }
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value;
        }
    }

}
