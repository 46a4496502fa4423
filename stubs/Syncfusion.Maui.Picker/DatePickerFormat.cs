// Stand-in for Syncfusion.Maui.Picker: the order and form of a picker's day, month and year columns.
namespace Syncfusion.Maui.Picker
{
    /// <summary>
    /// The order and form of a picker's day, month and year columns.
    /// </summary>
    public enum DatePickerFormat
    {
        /// <summary>The culture's own.</summary>
        Default,

        /// <summary>Day, month number, year.</summary>
        dd_MM_yyyy,

        /// <summary>Day, month name, year.</summary>
        dd_MMM_yyyy,

        /// <summary>Month number, day, year.</summary>
        MM_dd_yyyy,

        /// <summary>Year, month number, day.</summary>
        yyyy_MM_dd,
    }
}
