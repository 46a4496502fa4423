// Stand-in for Syncfusion.Maui.Calendar: the shape drawn round a selected date.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// The shape drawn round a selected date.
    /// </summary>
    public enum CalendarSelectionShape
    {
        /// <summary>A circle.</summary>
        Circle,

        /// <summary>A rectangle.</summary>
        Rectangle,
    }
}
