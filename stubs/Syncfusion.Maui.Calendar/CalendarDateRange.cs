// Stand-in for Syncfusion.Maui.Calendar: a range of dates selected in a calendar.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// A range of dates, from its start date to its end date; the end is null until it is chosen.
    /// </summary>
    public class CalendarDateRange
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarDateRange"/> class.
        /// </summary>
        /// <param name="startDate">The first date.</param>
        /// <param name="endDate">The last date, or null while it is not chosen.</param>
        public CalendarDateRange(DateTime startDate, DateTime? endDate)
        {
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        /// <summary>Gets the first date.</summary>
        public DateTime StartDate { get; }

        /// <summary>Gets the last date, or null while it is not chosen.</summary>
        public DateTime? EndDate { get; }
    }
}
