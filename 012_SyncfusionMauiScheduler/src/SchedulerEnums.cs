namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The views the scheduler shows its dates in.
    /// </summary>
    public enum SchedulerView
    {
        /// <summary>One day, or the number of visible days, with time slots.</summary>
        Day,

        /// <summary>The seven days of a week with time slots.</summary>
        Week,

        /// <summary>The working days of a week with time slots.</summary>
        WorkWeek,

        /// <summary>The weeks of a month.</summary>
        Month,

        /// <summary>One day with horizontal time slots.</summary>
        TimelineDay,

        /// <summary>A week with horizontal time slots.</summary>
        TimelineWeek,

        /// <summary>The working days of a week with horizontal time slots.</summary>
        TimelineWorkWeek,

        /// <summary>The days of a month in one horizontal row.</summary>
        TimelineMonth,

        /// <summary>The appointments listed by date.</summary>
        Agenda,
    }

    /// <summary>
    /// The views a user may switch the scheduler to from its header.
    /// </summary>
    [Flags]
    public enum SchedulerViews
    {
        /// <summary>No view is offered; the header shows no view button.</summary>
        Default = 0,

        /// <summary>The day view.</summary>
        Day = 1,

        /// <summary>The week view.</summary>
        Week = 2,

        /// <summary>The work week view.</summary>
        WorkWeek = 4,

        /// <summary>The month view.</summary>
        Month = 8,

        /// <summary>The timeline day view.</summary>
        TimelineDay = 16,

        /// <summary>The timeline week view.</summary>
        TimelineWeek = 32,

        /// <summary>The timeline work week view.</summary>
        TimelineWorkWeek = 64,

        /// <summary>The timeline month view.</summary>
        TimelineMonth = 128,

        /// <summary>The agenda view.</summary>
        Agenda = 256,
    }

    /// <summary>
    /// The part of the scheduler a user interacted with.
    /// </summary>
    public enum SchedulerElement
    {
        /// <summary>The header that shows the visible date range.</summary>
        Header,

        /// <summary>The header of a date column or row.</summary>
        ViewHeader,

        /// <summary>A month cell or a time slot.</summary>
        SchedulerCell,

        /// <summary>The all-day panel of a days view.</summary>
        AllDayPanel,

        /// <summary>An appointment.</summary>
        Appointment,

        /// <summary>The week number of a month row.</summary>
        WeekNumber,

        /// <summary>The header of a resource.</summary>
        ResourceHeader,
    }

    /// <summary>
    /// The direction in which the month view moves to the next month.
    /// </summary>
    public enum SchedulerMonthNavigationDirection
    {
        /// <summary>Months follow each other sideways.</summary>
        Horizontal,

        /// <summary>Months follow each other upwards; the view header stays above the months.</summary>
        Vertical,
    }

    /// <summary>
    /// How the month view shows the appointments of a cell.
    /// </summary>
    public enum SchedulerMonthAppointmentDisplayMode
    {
        /// <summary>Nothing is shown in the cells.</summary>
        None,

        /// <summary>A dot for each appointment.</summary>
        Indicator,

        /// <summary>The appointments themselves.</summary>
        Appointment,
    }

    /// <summary>
    /// How resources share the columns of a days view.
    /// </summary>
    public enum SchedulerResourceGroupType
    {
        /// <summary>Each resource holds all the visible dates.</summary>
        Resource,

        /// <summary>Each date holds all the resources.</summary>
        Date,
    }

    /// <summary>
    /// The calendar the scheduler counts its months, years and weeks in.
    /// </summary>
    public enum CalendarType
    {
        /// <summary>The Gregorian calendar.</summary>
        Gregorian,

        /// <summary>The Hebrew calendar.</summary>
        Hebrew,

        /// <summary>The Hijri calendar.</summary>
        Hijri,

        /// <summary>The Japanese calendar.</summary>
        Japanese,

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

    /// <summary>
    /// The edge a dragged appointment reached, to which the view moves on.
    /// </summary>
    internal enum AutoScrollPosition
    {
        None,
        LeftSwipe,
        RightSwipe,
    }
}
