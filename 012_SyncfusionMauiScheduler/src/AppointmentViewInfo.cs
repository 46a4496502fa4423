namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Where a view placed an appointment: its rectangle, and its row among overlapping ones.
    /// </summary>
    internal class AppointmentViewInfo
    {
        internal AppointmentViewInfo(SchedulerAppointment appointment, Rect appointmentViewRect, int position, SchedulerResource? resource = null)
        {
            this.Appointment = appointment;
            this.AppointmentViewRect = appointmentViewRect;
            this.Position = position;
            this.Resource = resource;
        }

        internal SchedulerAppointment Appointment { get; }

        internal Rect AppointmentViewRect { get; set; }

        /// <summary>Gets the row (or column) the appointment takes among those it overlaps.</summary>
        internal int Position { get; }

        internal SchedulerResource? Resource { get; }
    }
}
