using System.Globalization;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// Gives the picture of a month, such as "january.png", for the agenda's month headers.
    /// </summary>
    public class MonthToImageConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is DateTime date
                ? ImageSource.FromFile(Helper.GetSampleResourceImagePath(date.ToString("MMMM", CultureInfo.InvariantCulture).ToLowerInvariant() + ".png"))
                : null;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Gives the heat map colour of a date's activity: from grey for none to dark green for the
    /// most. The activity of a date is the same each time it is asked for.
    /// </summary>
    public class DateToColorConverter : IValueConverter
    {
        private static readonly Color[] Levels =
        {
            Color.FromArgb("#EEEEEE"), Color.FromArgb("#C6E48B"), Color.FromArgb("#7BC96F"), Color.FromArgb("#239A3B"), Color.FromArgb("#196127"),
        };

        /// <summary>
        /// Gives a date's activity, from 0 to 4.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns>The activity level.</returns>
        public static int GetActivity(DateTime date)
        {
            int day = (date.Date - new DateTime(2000, 1, 1)).Days;
            return (int)(((uint)day * 2654435761u) >> 16) % Levels.Length;
        }

        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is DateTime date ? Levels[GetActivity(date)] : Colors.Transparent;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Gives white text on a dark background and black text on a light one.
    /// </summary>
    public class BackgroundToTextColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            Color? color = value switch
            {
                SolidColorBrush brush => brush.Color,
                Color plain => plain,
                _ => null,
            };
            return color != null && (0.299 * color.Red) + (0.587 * color.Green) + (0.114 * color.Blue) < 0.5 ? Colors.White : Colors.Black;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
