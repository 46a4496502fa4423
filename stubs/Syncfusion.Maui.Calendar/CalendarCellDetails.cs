// Stand-in for Syncfusion.Maui.Calendar: what a calendar's cell shows, the binding context of its template.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// The date of a calendar cell, which a cell template binds to.
    /// </summary>
    public class CalendarCellDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarCellDetails"/> class.
        /// </summary>
        /// <param name="date">The cell's date: the day, or the first day of its month, year or decade.</param>
        /// <param name="isTrailingOrLeadingDate">Whether the day belongs to the month before or after.</param>
        public CalendarCellDetails(DateTime date, bool isTrailingOrLeadingDate)
        {
            this.Date = date;
            this.IsTrailingOrLeadingDate = isTrailingOrLeadingDate;
        }

        /// <summary>Gets the cell's date.</summary>
        public DateTime Date { get; }

        /// <summary>Gets a value indicating whether the day belongs to the month before or after the one shown.</summary>
        public bool IsTrailingOrLeadingDate { get; }
    }
}
