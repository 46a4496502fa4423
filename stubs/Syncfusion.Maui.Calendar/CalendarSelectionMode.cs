// Stand-in for Syncfusion.Maui.Calendar: how a calendar's dates are selected.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// How a calendar's dates are selected.
    /// </summary>
    public enum CalendarSelectionMode
    {
        /// <summary>One date.</summary>
        Single,

        /// <summary>Any dates, each tap adding or removing one.</summary>
        Multiple,

        /// <summary>One range: a first tap starts it, the next ends it.</summary>
        Range,

        /// <summary>Several ranges, each made by two taps.</summary>
        MultiRange,
    }
}
