/*
 * Builds the agenda as a scrolling vertical stack of views, which is torn down and rebuilt
 * whenever the appointments or the visible dates change. The constructor and both update callbacks
 * store the new list and then call UpdateList. UpdateList adds a month header for the first
 * visible date, then, for each date with at least one appointment, a date label followed by one
 * view per appointment. Templates from the agenda view settings replace the default labels when
 * they are set, with the date or the appointment as the binding context. UpdateList reads
 * visibleDates[0], so the date list must hold at least one date.
 */
namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The agenda view: the month's header, then each date that has appointments with its
    /// appointments listed in order of their start.
    /// </summary>
    internal class AgendaViewLayout : ScrollView, INotifySchedulerLayout, ISchedulerView
    {
        private readonly ISchedulerViewInfo schedulerViewInfo;

        /// <summary>
        /// Holds every row of the agenda and is the ScrollView's content, so the whole view
        /// refreshes by clearing and refilling this stack.
        /// </summary>
        private readonly VerticalStackLayout list = new VerticalStackLayout();

        private List<DateTime> visibleDates;

        private List<SchedulerAppointment> appointments;

        internal AgendaViewLayout(ISchedulerViewInfo schedulerViewInfo, List<DateTime> visibleDates)
        {
            this.schedulerViewInfo = schedulerViewInfo;
            this.visibleDates = visibleDates;
            // Starts from the appointments the scheduler has already computed; later sets arrive
            // through UpdateVisibleAppointments.
            this.appointments = schedulerViewInfo.VisibleAppointments;
            this.Content = this.list;
            this.UpdateList();
        }

        void INotifySchedulerLayout.UpdateVisibleAppointments(List<SchedulerAppointment>? events, bool isUpdateOnly)
        {
            // A null list counts as no appointments, so the rebuild leaves only the month header.
            this.appointments = events ?? new List<SchedulerAppointment>();
            this.UpdateList();
        }

        void ISchedulerView.UpdateVisibleDatesChange(List<DateTime> visibleDates, bool isRelativeResize)
        {
            this.visibleDates = visibleDates;
            this.UpdateList();
        }

        void ISchedulerView.UpdateDisabledDatesChange(List<DateTime> disabledDates)
        {
        }

        void INotifySchedulerLayout.RemoveHandler() => this.list.Clear();

        (DateTime Date, SchedulerResource Resource) INotifySchedulerLayout.GetPositionToDateTime(Rect viewRect, Point p, Point logicalPoint) => (this.visibleDates[0], null!);

        private void UpdateList()
        {
            // Clearing first stops each rebuild from appending rows after the previous ones.
            this.list.Clear();
            var agendaView = this.schedulerViewInfo.AgendaView;
            // The header is always the first child, so list[0] reaches it whether it came from the
            // template or is the fallback label, and it is then bound to the first visible date.
            this.list.Add(agendaView.MonthHeaderTemplate?.CreateContent() is View header
                ? header
                : new Label { Text = SchedulerDateTimeHelper.Format(this.visibleDates[0], "MMMM yyyy", this.schedulerViewInfo.CalendarType) });
            ((View)this.list[0]).BindingContext = this.visibleDates[0];
            foreach (var date in this.visibleDates)
            {
                // An appointment is listed under every visible date that IsOnDate accepts, so one
                // that covers three dates appears three times; within a date, appointments keep
                // the order of the stored list.
                var dayAppointments = this.appointments.Where(appointment => appointment.IsOnDate(date)).ToList();
                if (dayAppointments.Count == 0)
                {
                    continue;
                }

                this.list.Add(new Label { Text = SchedulerDateTimeHelper.Format(date, "ddd, d MMM", this.schedulerViewInfo.CalendarType) });
                foreach (var appointment in dayAppointments)
                {
                    // A template whose content is not a View falls back to the label. Spanned
                    // appointments show "(All day)" instead of times, for example "Standup 9:00 AM
                    // - 9:30 AM" in en-US.
                    var view = agendaView.AppointmentTemplate?.CreateContent() as View
                        ?? new Label { Text = appointment.IsSpanned ? $"{appointment.Subject} (All day)" : $"{appointment.Subject} {appointment.StartTime:t} - {appointment.EndTime:t}" };
                    view.BindingContext = appointment;
                    this.list.Add(view);
                }
            }
        }
    }
}
