// Stand-in for Syncfusion.Maui.Calendar: the views a calendar can show.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// What a calendar shows at once.
    /// </summary>
    public enum CalendarView
    {
        /// <summary>One month.</summary>
        Month,
    }
}
