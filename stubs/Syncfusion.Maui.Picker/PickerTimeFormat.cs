// Stand-in for Syncfusion.Maui.Picker: the form of a picker's hour, minute, second and AM/PM columns.
namespace Syncfusion.Maui.Picker
{
    /// <summary>
    /// The form of a picker's hour, minute, second and AM/PM columns.
    /// </summary>
    public enum PickerTimeFormat
    {
        /// <summary>The culture's own.</summary>
        Default,

        /// <summary>24-hour hours and minutes.</summary>
        HH_mm,

        /// <summary>24-hour hours, minutes and seconds.</summary>
        HH_mm_ss,

        /// <summary>12-hour hours and minutes, with AM or PM.</summary>
        hh_mm_tt,

        /// <summary>12-hour hours, minutes and seconds, with AM or PM.</summary>
        hh_mm_ss_tt,
    }
}
