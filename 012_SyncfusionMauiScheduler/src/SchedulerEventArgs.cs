namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// What a tap, double tap or long press on the scheduler hit.
    /// </summary>
    public class SchedulerTappedEventArgs : EventArgs
    {
        internal SchedulerTappedEventArgs(DateTime? date, IReadOnlyList<object>? appointments, SchedulerElement element, SchedulerResource? resource, int weekNumber)
        {
            this.Date = date;
            this.Appointments = appointments;
            this.Element = element;
            this.Resource = resource;
            this.WeekNumber = weekNumber;
        }

        /// <summary>Gets the date, or date and time of the slot, that was hit.</summary>
        public DateTime? Date { get; }

        /// <summary>Gets the appointments that were hit: the one tapped, or those of the tapped cell.</summary>
        public IReadOnlyList<object>? Appointments { get; }

        /// <summary>Gets the part of the scheduler that was hit.</summary>
        public SchedulerElement Element { get; }

        /// <summary>Gets the resource whose column or row was hit.</summary>
        public SchedulerResource? Resource { get; }

        /// <summary>Gets the week number that was hit, or -1.</summary>
        public int WeekNumber { get; }
    }

    /// <summary>
    /// The selected date before and after a change.
    /// </summary>
    public class SchedulerSelectionChangedEventArgs : EventArgs
    {
        internal SchedulerSelectionChangedEventArgs(DateTime? oldValue, DateTime? newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        /// <summary>Gets the date selected before.</summary>
        public DateTime? OldValue { get; }

        /// <summary>Gets the date selected now.</summary>
        public DateTime? NewValue { get; }
    }

    /// <summary>
    /// The view and visible dates before and after a change.
    /// </summary>
    public class SchedulerViewChangedEventArgs : EventArgs
    {
        internal SchedulerViewChangedEventArgs(SchedulerView oldView, SchedulerView newView, IReadOnlyList<DateTime>? oldVisibleDates, IReadOnlyList<DateTime> newVisibleDates)
        {
            this.OldView = oldView;
            this.NewView = newView;
            this.OldVisibleDates = oldVisibleDates;
            this.NewVisibleDates = newVisibleDates;
        }

        /// <summary>Gets the view shown before.</summary>
        public SchedulerView OldView { get; }

        /// <summary>Gets the view shown now.</summary>
        public SchedulerView NewView { get; }

        /// <summary>Gets the dates visible before, or null at the first showing.</summary>
        public IReadOnlyList<DateTime>? OldVisibleDates { get; }

        /// <summary>Gets the dates visible now.</summary>
        public IReadOnlyList<DateTime> NewVisibleDates { get; }
    }

    /// <summary>
    /// Asks for the appointments of the dates that became visible, for sources that load on demand.
    /// </summary>
    public class SchedulerQueryAppointmentsEventArgs : EventArgs
    {
        internal SchedulerQueryAppointmentsEventArgs(IReadOnlyList<DateTime> visibleDates)
        {
            this.VisibleDates = visibleDates;
        }

        /// <summary>Gets the dates that became visible.</summary>
        public IReadOnlyList<DateTime> VisibleDates { get; }
    }

    /// <summary>
    /// An appointment dropped at a new time, before the scheduler moves it.
    /// </summary>
    public class AppointmentDropEventArgs : EventArgs
    {
        internal AppointmentDropEventArgs(SchedulerAppointment appointment, SchedulerResource? sourceResource, SchedulerResource? targetResource, DateTime dropTime)
        {
            this.Appointment = appointment;
            this.SourceResource = sourceResource;
            this.TargetResource = targetResource;
            this.DropTime = dropTime;
        }

        /// <summary>Gets the dropped appointment.</summary>
        public SchedulerAppointment Appointment { get; }

        /// <summary>Gets the resource the appointment was dragged from.</summary>
        public SchedulerResource? SourceResource { get; }

        /// <summary>Gets the resource the appointment was dropped on.</summary>
        public SchedulerResource? TargetResource { get; }

        /// <summary>Gets or sets the new start; a handler may change it before the appointment moves.</summary>
        public DateTime DropTime { get; set; }

        /// <summary>Gets or sets a value indicating whether the appointment stays where it was.</summary>
        public bool Cancel { get; set; }
    }
}
