// Stand-in for Syncfusion.Maui.Calendar: the calendar systems a calendar can count its dates in.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// The calendar system that a calendar counts its dates in.
    /// </summary>
    public enum CalendarIdentifier
    {
        /// <summary>The Gregorian calendar.</summary>
        Gregorian,

        /// <summary>The Hijri calendar.</summary>
        Hijri,

        /// <summary>The Korean calendar.</summary>
        Korean,

        /// <summary>The Persian calendar.</summary>
        Persian,

        /// <summary>The Taiwan calendar.</summary>
        Taiwan,

        /// <summary>The Thai Buddhist calendar.</summary>
        ThaiBuddhist,

        /// <summary>The Um Al Qura calendar.</summary>
        UmAlQura,
    }
}
