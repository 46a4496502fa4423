using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// An appointment of the scheduler: a subject over a span of time, once or recurring.
    /// </summary>
    public class SchedulerAppointment
    {
        /// <summary>
        /// Gets or sets the subject shown on the appointment.
        /// </summary>
        public string Subject { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the start of the appointment.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the end of the appointment.
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the appointment takes its whole days.
        /// </summary>
        public bool IsAllDay { get; set; }

        /// <summary>
        /// Gets or sets the brush the appointment is filled with.
        /// </summary>
        public Brush Background { get; set; } = Brush.DeepSkyBlue;

        /// <summary>
        /// Gets or sets where the appointment takes place.
        /// </summary>
        public string? Location { get; set; }

        /// <summary>
        /// Gets or sets the identifier by which changed occurrences name their pattern.
        /// </summary>
        public object? Id { get; set; }

        /// <summary>
        /// Gets or sets the recurrence rule (RFC 5545 RRULE, such as "FREQ=WEEKLY;BYDAY=MO;COUNT=10").
        /// </summary>
        public string? RecurrenceRule { get; set; }

        /// <summary>
        /// Gets or sets, on a changed occurrence, the identifier of the pattern it replaces an
        /// occurrence of.
        /// </summary>
        public object? RecurrenceId { get; set; }

        /// <summary>
        /// Gets or sets the dates on which a recurring appointment does not occur.
        /// </summary>
        public ObservableCollection<DateTime>? RecurrenceExceptionDates { get; set; }

        /// <summary>
        /// Gets or sets the time zone the start time is given in; null keeps it as given.
        /// </summary>
        public TimeZoneInfo? StartTimeZone { get; set; }

        /// <summary>
        /// Gets or sets the time zone the end time is given in; null keeps it as given.
        /// </summary>
        public TimeZoneInfo? EndTimeZone { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the resources the appointment belongs to.
        /// </summary>
        public ObservableCollection<object>? ResourceIds { get; set; }

        /// <summary>
        /// Gets the business object the appointment was made from, or null when the source holds
        /// scheduler appointments.
        /// </summary>
        public object? DataItem { get; internal set; }

        /// <summary>
        /// Gets or sets the appointment of the source that this occurrence or converted copy was
        /// made from; null for a source appointment itself.
        /// </summary>
        internal SchedulerAppointment? Pattern { get; set; }

        /// <summary>
        /// Gets the source appointment behind a shown appointment.
        /// </summary>
        internal SchedulerAppointment Source => this.Pattern ?? this;

        /// <summary>
        /// Gets a value indicating whether the appointment lies in the all-day panel: an all-day
        /// appointment, or one that lasts a day or more.
        /// </summary>
        internal bool IsSpanned => this.IsAllDay || (this.EndTime - this.StartTime).TotalDays >= 1;

        /// <summary>
        /// Makes a copy of the appointment over another span, as an occurrence of it.
        /// </summary>
        /// <param name="startTime">The copy's start.</param>
        /// <param name="endTime">The copy's end.</param>
        /// <returns>The copy.</returns>
        internal SchedulerAppointment CopyAt(DateTime startTime, DateTime endTime)
        {
            var copy = (SchedulerAppointment)this.MemberwiseClone();
            copy.StartTime = startTime;
            copy.EndTime = endTime;
            copy.Pattern = this.Source;
            return copy;
        }

        /// <summary>
        /// Tells whether the appointment shows on a date.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns>True when some of the appointment falls on the date.</returns>
        internal bool IsOnDate(DateTime date)
        {
            DateTime end = this.IsAllDay ? this.EndTime.Date.AddDays(1) : this.EndTime;
            return this.StartTime.Date <= date.Date && (end > date.Date || (end == this.StartTime && this.StartTime.Date == date.Date));
        }
    }
}
