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

        /// <summary>The months of a year.</summary>
        Year,

        /// <summary>The years of a decade.</summary>
        Decade,

        /// <summary>The decades of a century.</summary>
        Century,
    }
}
