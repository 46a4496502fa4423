using System.Globalization;

namespace Syncfusion.Maui.Chat.Helpers
{
    /// <summary>
    /// A grid that implicit app styles for grids leave alone.
    /// </summary>
    internal class SfGrid : Grid
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfGrid"/> class.
        /// </summary>
        public SfGrid()
        {
            this.Style = new Style(typeof(SfGrid));
        }
    }

    /// <summary>
    /// A border that implicit app styles for borders leave alone.
    /// </summary>
    internal class SfBorder : Border
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfBorder"/> class.
        /// </summary>
        public SfBorder()
        {
            this.Style = new Style(typeof(SfBorder));
        }
    }

    /// <summary>
    /// Shows a message's text view only when the message has a text.
    /// </summary>
    internal sealed class TextMessageViewVisibilityConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is ITextMessage message && !string.IsNullOrEmpty(message.Text);
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Shows a message's delivery state by its name, and nothing for <see cref="DeliveryStates.None"/>.
    /// </summary>
    internal sealed class DeliveryStateTextConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is DeliveryStates state && state != DeliveryStates.None ? state.ToString() : null;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
