namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Follows an appointment that a user drags, from the long press that picks it up to the
    /// release that drops it on a new date, time or resource.
    /// </summary>
    internal class DragAndDropController
    {
        private readonly SfScheduler scheduler;

        private Point startPoint;

        internal DragAndDropController(SfScheduler scheduler)
        {
            this.scheduler = scheduler;
        }

        internal AppointmentViewInfo? DraggingInfo { get; private set; }

        internal bool IsDragging => this.DraggingInfo != null;

        /// <summary>
        /// Picks up an appointment at a point, when the scheduler allows dragging and the
        /// appointment is not an occurrence of a recurring one.
        /// </summary>
        /// <returns>True when the drag started.</returns>
        internal bool StartDrag(AppointmentViewInfo info, Point point)
        {
            if (!this.scheduler.AllowAppointmentDrag || !string.IsNullOrEmpty(info.Appointment.RecurrenceRule))
            {
                return false;
            }

            this.DraggingInfo = info;
            this.startPoint = point;
            return true;
        }

        /// <summary>
        /// Follows the pointer, and moves the view on when the appointment reaches its edge.
        /// </summary>
        internal void Drag(Point point)
        {
            if (this.DraggingInfo != null && this.scheduler.CurrentLayout is INotifySchedulerLayout layout)
            {
                layout.UpdateScrollOnDrag(layout.GetAutoScrollPosition(this.DraggingInfo, this.startPoint, point));
            }
        }

        /// <summary>
        /// Drops the appointment where the view's layout places the point: the dragged
        /// appointment's top-left follows the pointer as it did when it was picked up.
        /// </summary>
        internal void Drop(Point point)
        {
            var info = this.DraggingInfo;
            if (info == null || this.scheduler.CurrentLayout is not INotifySchedulerLayout layout)
            {
                this.DraggingInfo = null;
                return;
            }

            Rect rect = info.AppointmentViewRect;
            var topLeft = new Point(point.X - (this.startPoint.X - rect.X), point.Y - (this.startPoint.Y - rect.Y));
            var (date, resource) = layout.GetPositionToDateTime(rect, topLeft, point);
            this.Drop(layout is MonthViewLayout || info.Appointment.IsSpanned ? date.Date + info.Appointment.StartTime.TimeOfDay : date, resource);
        }

        /// <summary>
        /// Drops the appointment at a start time, on a resource or on the one it had.
        /// </summary>
        internal void Drop(DateTime dropTime, SchedulerResource? resource)
        {
            var info = this.DraggingInfo;
            this.DraggingInfo = null;
            if (info != null)
            {
                this.scheduler.DropAppointment(info, dropTime, resource ?? info.Resource);
            }
        }
    }
}
