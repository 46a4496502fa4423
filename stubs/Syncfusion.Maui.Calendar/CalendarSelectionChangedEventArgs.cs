// Stand-in for Syncfusion.Maui.Calendar: a calendar's selection before and after a change.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// A calendar's selection before and after a change: a date, a list of dates, a range or a list
    /// of ranges, as the selection mode has it.
    /// </summary>
    public class CalendarSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarSelectionChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newValue">The selection now.</param>
        /// <param name="oldValue">The selection before.</param>
        public CalendarSelectionChangedEventArgs(object? newValue, object? oldValue)
        {
            this.NewValue = newValue;
            this.OldValue = oldValue;
        }

        /// <summary>Gets the selection now.</summary>
        public object? NewValue { get; }

        /// <summary>Gets the selection before.</summary>
        public object? OldValue { get; }
    }
}
