// Stand-in for Syncfusion.Maui.Calendar: which way a range goes from its first date.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// Which way a range goes from its first date.
    /// </summary>
    public enum CalendarRangeSelectionDirection
    {
        /// <summary>Either way; a tap after a whole range starts a new one.</summary>
        Default,

        /// <summary>Only forward: a tap before the first date starts again from it.</summary>
        Forward,

        /// <summary>Only backward: a tap after the first date starts again from it.</summary>
        Backward,

        /// <summary>Either way, and a tap after a whole range stretches it to the date.</summary>
        Both,

        /// <summary>No one way; as the default.</summary>
        None,
    }
}
