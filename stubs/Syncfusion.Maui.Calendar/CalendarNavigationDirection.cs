// Stand-in for Syncfusion.Maui.Calendar: which way a calendar moves to the next month.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// Which way a calendar moves to the next month.
    /// </summary>
    public enum CalendarNavigationDirection
    {
        /// <summary>Up and down.</summary>
        Vertical,

        /// <summary>Left and right.</summary>
        Horizontal,
    }
}
