/*
 * Lays out a timeline: a date header along the top, resource headers down the left, and a slot
 * area holding a drawn appointment layer and a selection layer. Appointment rectangles are
 * computed from the current width, visible dates and row heights, cached, and handed to the slot
 * view. They are rebuilt when the width changes, the dates change or new appointments arrive.
 * Taps, long presses and touches are shifted into slot-area coordinates before hit testing, so
 * every position below the header and right of the resource column starts at 0,0.
 */
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The timeline views: the dates (and hours) run sideways under a header, with a row for
    /// each resource, or one row, in which appointments lie from their start to their end.
    /// </summary>
    internal class TimelineViewLayout : SchedulerLayout, INotifySchedulerLayout, ISchedulerView, ITapGestureListener, IDoubleTapGestureListener, ILongPressGestureListener, ITouchListener
    {
        /// <summary>The width of the resource headers at the left of the rows.</summary>
        private const double ResourceHeaderWidth = 100;

        /// <summary>The height of an appointment bar in a row.</summary>
        private const double AppointmentHeight = 25;

        private readonly ISchedulerViewInfo schedulerViewInfo;

        private readonly TimeSlotsView timeSlotsView;

        private readonly SelectionView selectionView;

        private readonly List<View> resourceHeaderViews = new List<View>();

        /// <summary>
        /// Replaced on a date change, which also drops the cached appointment rectangles.
        /// </summary>
        private List<DateTime> visibleDates;

        private List<DateTime> disabledDates;

        private List<SchedulerAppointment> appointments;

        private List<AppointmentViewInfo>? appointmentInfos;

        /// <summary>
        /// Width at which the appointment rectangles were last computed. Starting at -1 makes the
        /// first arrange always compute them.
        /// </summary>
        private double infoWidth = -1;

        internal TimelineViewLayout(ISchedulerViewInfo schedulerViewInfo, List<DateTime> visibleDates, List<DateTime> disabledDates)
        {
            this.schedulerViewInfo = schedulerViewInfo;
            this.visibleDates = visibleDates;
            this.disabledDates = disabledDates;
            this.appointments = schedulerViewInfo.VisibleAppointments;
            this.timeSlotsView = new TimeSlotsView(schedulerViewInfo, this.GetSlotSemanticsNodes);
            // Input-transparent, so taps reach this layout's own gesture handling rather than the
            // selection layer.
            this.selectionView = new SelectionView(schedulerViewInfo, visibleDates) { InputTransparent = true };
            this.Add(this.timeSlotsView);
            this.Add(this.selectionView);
            // One header view per resource, created in resource order. LayoutArrangeChildren pairs
            // each view with SchedulerResources by that same index.
            if (ResourceViewHelper.CanShowResourceView(schedulerViewInfo) && schedulerViewInfo.ResourceView?.HeaderTemplate is DataTemplate template)
            {
                foreach (var resource in schedulerViewInfo.SchedulerResources!)
                {
                    var view = (View)template.CreateContent();
                    view.BindingContext = resource;
                    this.resourceHeaderViews.Add(view);
                    this.Add(view);
                }
            }

            this.AddGestureListener(this);
            this.AddTouchListener(this);
        }

        /// <summary>
        /// Resource column width, 100 when the resource view is shown and 0 otherwise. Slot-area x
        /// positions are measured after it.
        /// </summary>
        private double ResourceWidth => ResourceViewHelper.CanShowResourceView(this.schedulerViewInfo) ? ResourceHeaderWidth : 0;

        private double HeaderHeight => SchedulerViewHelper.GetViewHeaderHeight(this.schedulerViewInfo.View, this.schedulerViewInfo.TimelineView.ViewHeaderSettings.Height);

        /// <summary>
        /// Timeline month has one cell per day; the other timeline views take their per-day
        /// interval count from the helper.
        /// </summary>
        private int IntervalsPerDay => this.schedulerViewInfo.View == SchedulerView.TimelineMonth ? 1 : SchedulerViewHelper.GetIntervalsPerDay(this.schedulerViewInfo.TimelineView);

        /// <summary>
        /// Interval width comes from the available width beside the resource column and the total
        /// slot count, the number of dates times intervals per day.
        /// </summary>
        private double IntervalWidth => SchedulerViewHelper.GetTimeIntervalSize(this.schedulerViewInfo.TimelineView.TimeIntervalWidth, this.schedulerViewInfo.View, this.Width - this.ResourceWidth, this.visibleDates.Count * this.IntervalsPerDay);

        void INotifySchedulerLayout.UpdateVisibleAppointments(List<SchedulerAppointment>? events, bool isUpdateOnly)
        {
            this.appointments = events ?? new List<SchedulerAppointment>();
            // Clears any appointment selection, since its rectangle may no longer match a placed
            // appointment.
            this.selectionView.ClearAppointmentSelection();
            this.UpdateAppointmentInfos();
        }

        void ISchedulerView.UpdateVisibleDatesChange(List<DateTime> visibleDates, bool isRelativeResize)
        {
            this.visibleDates = visibleDates;
            this.selectionView.UpdateVisibleDates(visibleDates);
            // Setting the cache to null makes GetAppointmentInfos rebuild it on the next hit test.
            this.appointmentInfos = null;
        }

        void ISchedulerView.UpdateDisabledDatesChange(List<DateTime> disabledDates)
        {
            this.disabledDates = disabledDates;
        }

        void INotifySchedulerLayout.RemoveHandler()
        {
            this.timeSlotsView.RemoveTemplateViews();
            this.Clear();
        }

        /// <summary>
        /// Gives the date and time at the dragged appointment's left edge, and the resource of the
        /// row under the pointer.
        /// </summary>
        (DateTime Date, SchedulerResource Resource) INotifySchedulerLayout.GetPositionToDateTime(Rect viewRect, Point p, Point logicalPoint)
        {
            // Clamps just below the total slot count so dateIndex stays a valid index. With 3
            // dates, 24 intervals and a width of 50, x = 5000 gives 100 slots, clamped to 71.999,
            // so dateIndex is 2.
            double slots = Math.Clamp(p.X / this.IntervalWidth, 0, (this.visibleDates.Count * this.IntervalsPerDay) - 0.001);
            int dateIndex = (int)(slots / this.IntervalsPerDay);
            DateTime date = this.visibleDates[dateIndex];
            if (this.schedulerViewInfo.View != SchedulerView.TimelineMonth)
            {
                var timelineView = this.schedulerViewInfo.TimelineView;
                // Adds the fraction of the day as minutes from the start hour. With 24 intervals
                // per day, slots 50.5, an interval of 60 and a start hour of 0, dateIndex is 2 and
                // 150 minutes are added, giving 02:30 on the third date.
                date = date.AddHours(timelineView.StartHour).AddMinutes((int)((slots - (dateIndex * this.IntervalsPerDay)) * SchedulerViewHelper.GetTimeInterval(timelineView)));
            }

            return (date, this.GetResource(logicalPoint.Y)!);
        }

        void ITapGestureListener.OnTap(TapEventArgs e) => this.OnInteraction(e.TapPoint, true, e.TapCount);

        void IDoubleTapGestureListener.OnDoubleTap(TapEventArgs e) => this.OnInteraction(e.TapPoint, true, e.TapCount);

        void ILongPressGestureListener.OnLongPress(LongPressEventArgs e) => this.OnInteraction(e.TouchPoint, false, 1);

        /// <summary>
        /// Drags a picked-up appointment with the pointer and drops it on release.
        /// </summary>
        void ITouchListener.OnTouch(PointerEventArgs e) =>
            AppointmentsViewHelper.DeliverDragTouch(this.schedulerViewInfo.DragAndDropController, e, new Point(e.TouchPoint.X - this.ResourceWidth, e.TouchPoint.Y - this.HeaderHeight));

        internal override Size LayoutMeasure(double widthConstraint, double heightConstraint)
        {
            // An infinite constraint is measured as 0 instead of being passed on to the children.
            double width = double.IsFinite(widthConstraint) ? widthConstraint : 0;
            double height = double.IsFinite(heightConstraint) ? heightConstraint : 0;
            foreach (var child in this.Children)
            {
                child.Measure(width, height);
            }

            return new Size(width, height);
        }

        internal override Size LayoutArrangeChildren(Rect bounds)
        {
            // Both slot layers share one rectangle below the header and right of the resource
            // column; the height is kept non-negative.
            var slotsRect = new Rect(this.ResourceWidth, this.HeaderHeight, bounds.Width - this.ResourceWidth, Math.Max(0, bounds.Height - this.HeaderHeight));
            this.timeSlotsView.Arrange(slotsRect);
            this.selectionView.Arrange(slotsRect);
            // Appointment x positions depend on the width, so they are recomputed only when it
            // changed since the last computation.
            if (this.infoWidth != bounds.Width)
            {
                this.UpdateAppointmentInfos();
            }

            double y = this.HeaderHeight;
            for (int index = 0; index < this.resourceHeaderViews.Count; index++)
            {
                // Resource headers stack from under the date header, each as tall as its row, so
                // they line up with the appointment rows.
                double height = this.GetRowHeight(this.schedulerViewInfo.SchedulerResources![index]);
                this.resourceHeaderViews[index].Arrange(new Rect(0, y, ResourceHeaderWidth, height));
                y += height;
            }

            return bounds.Size;
        }

        protected override ILayoutManager CreateLayoutManager()
        {
            return new SchedulerLayoutManager(this);
        }

        /// <summary>
        /// Acts on a tap or long press: on a date header, a resource header, an appointment, or
        /// a slot of a row.
        /// </summary>
        private void OnInteraction(Point point, bool isTap, int tapCount)
        {
            var info = this.schedulerViewInfo;
            // From here on, points are relative to the slot area, so negative values fall in a
            // header.
            var slotPoint = new Point(point.X - this.ResourceWidth, point.Y - this.HeaderHeight);
            var resource = this.GetResource(slotPoint.Y);
            // A negative y counts as the date header even when x is also negative; a negative x
            // with y at or below the header counts as the resource header.
            if (slotPoint.Y < 0 || slotPoint.X < 0)
            {
                bool isHeader = slotPoint.Y < 0;
                DateTime? headerDate = isHeader ? SelectionHelper.GetTimelineSelectedDate(info, this.visibleDates, this.IntervalsPerDay, new Point(slotPoint.X, 0), this.Width - this.ResourceWidth) : null;
                info.TriggerSchedulerInteractionEvent(isTap, tapCount, headerDate, isHeader ? SchedulerElement.ViewHeader : SchedulerElement.ResourceHeader, null, true, isHeader ? null : resource);
                return;
            }

            var appointmentInfo = this.GetAppointmentInfos().FirstOrDefault(item => item.AppointmentViewRect.Contains(slotPoint));
            if (appointmentInfo != null)
            {
                // A long press on an appointment first tries to start a drag. If the drag starts,
                // no interaction event is raised.
                if (!isTap && info.DragAndDropController?.StartDrag(appointmentInfo, slotPoint) == true)
                {
                    return;
                }

                info.TriggerSchedulerInteractionEvent(isTap, tapCount, appointmentInfo.Appointment.StartTime, SchedulerElement.Appointment, new List<object> { appointmentInfo.Appointment }, resource: resource);
                if (isTap)
                {
                    // The scheduler's selected-appointment brush wins; otherwise a selection color
                    // is derived from the appointment's own background.
                    Color color = info.SelectedAppointmentBackground != null ? info.SelectedAppointmentBackground.BrushToColorConverter() : SelectionHelper.GetAppointmentSelectionColor(appointmentInfo.Appointment.Background);
                    this.selectionView.UpdateSelection(null, new List<Rect> { appointmentInfo.AppointmentViewRect }, color);
                }

                return;
            }

            DateTime? slot = info.View == SchedulerView.TimelineMonth
                ? SelectionHelper.GetTimelineSelectedDate(info, this.visibleDates, 1, slotPoint, this.Width - this.ResourceWidth)
                : SelectionHelper.GetTimelineSelectedDateTime(slotPoint.X, slotPoint.Y, info.TimelineView, this.IntervalsPerDay, this.visibleDates, this.IntervalWidth, info.IsRTLLayout, null, resource);
            // Nothing is raised or selected for a position with no slot, or for a slot rejected by
            // the disabled dates, minimum or maximum date time.
            if (slot == null || !SelectionHelper.CanSelectTimeSlot(slot.Value, this.disabledDates, info.MinimumDateTime, info.MaximumDateTime, info.View, info.TimelineView))
            {
                return;
            }

            // The predicate requires timeline month, so in the other timeline views this list is
            // always empty and null is passed.
            var cellAppointments = this.appointments.Where(item => info.View == SchedulerView.TimelineMonth && item.IsOnDate(slot.Value) && ResourceViewHelper.BelongsTo(item, resource)).Cast<object>().ToList();
            info.TriggerSchedulerInteractionEvent(isTap, tapCount, slot, SchedulerElement.SchedulerCell, cellAppointments.Count > 0 ? cellAppointments : null, resource: resource);
            if (isTap)
            {
                this.selectionView.UpdateSelection(slot);
            }
        }

        /// <summary>
        /// Gives a node for each slot of each row, read as its date (and time) and resource.
        /// </summary>
        private List<SemanticsNode> GetSlotSemanticsNodes(double width, double height)
        {
            var nodes = new List<SemanticsNode>();
            // Uses the width passed in rather than the current Width, so the nodes match the size
            // they are requested for.
            double intervalWidth = SchedulerViewHelper.GetTimeIntervalSize(this.schedulerViewInfo.TimelineView.TimeIntervalWidth, this.schedulerViewInfo.View, width, this.visibleDates.Count * this.IntervalsPerDay);
            // Without resources there is one row with a null resource, whose height is everything
            // below the header.
            var resources = ResourceViewHelper.CanShowResourceView(this.schedulerViewInfo) ? this.schedulerViewInfo.SchedulerResources!.Cast<SchedulerResource?>().ToList() : new List<SchedulerResource?> { null };
            double top = 0;
            foreach (var resource in resources)
            {
                double rowHeight = this.GetRowHeight(resource);
                for (int slot = 0; slot < this.visibleDates.Count * this.IntervalsPerDay; slot++)
                {
                    DateTime date = this.visibleDates[slot / this.IntervalsPerDay];
                    // In timeline month a node reads as a long date. Otherwise it reads as the
                    // date plus the start hour plus the slot's minutes, e.g. slot 3 with a
                    // 30-minute interval and a start hour of 9 reads as 10:30.
                    string text = this.schedulerViewInfo.View == SchedulerView.TimelineMonth ? $"{date:D}" : $"{date.AddHours(this.schedulerViewInfo.TimelineView.StartHour).AddMinutes((slot % this.IntervalsPerDay) * SchedulerViewHelper.GetTimeInterval(this.schedulerViewInfo.TimelineView)):g}";
                    nodes.Add(new SemanticsNode { Id = nodes.Count, Bounds = new Rect(slot * intervalWidth, top, intervalWidth, rowHeight), Text = resource == null ? text : $"{text}, {resource.Name}" });
                }

                top += rowHeight;
            }

            return nodes;
        }

        private double GetRowHeight(SchedulerResource? resource)
        {
            // A resource without a recorded height, or the null row, gets the full height below
            // the header, with a minimum of 0.
            return resource != null && this.schedulerViewInfo.ResourceHeightInfo?.TryGetValue(resource.Id, out double height) == true ? height : Math.Max(0, this.Height - this.HeaderHeight);
        }

        /// <summary>
        /// Gives the resource of the row at a height below the header.
        /// </summary>
        private SchedulerResource? GetResource(double y)
        {
            if (!ResourceViewHelper.CanShowResourceView(this.schedulerViewInfo))
            {
                return null;
            }

            // Subtracts row heights until y goes negative. With rows 50 and 50, y = 70 becomes 20
            // and then -30, giving the second resource. A y below all rows gives null, and a
            // negative y gives the first resource.
            foreach (var resource in this.schedulerViewInfo.SchedulerResources!)
            {
                y -= this.GetRowHeight(resource);
                if (y < 0)
                {
                    return resource;
                }
            }

            return null;
        }

        private List<AppointmentViewInfo> GetAppointmentInfos()
        {
            // Rebuilds when the cache was dropped or the width changed since it was built, so hit
            // tests match what is shown.
            if (this.appointmentInfos == null || this.infoWidth != this.Width)
            {
                this.UpdateAppointmentInfos();
            }

            return this.appointmentInfos!;
        }

        /// <summary>
        /// Places the appointments in their rows from the slot of their start to that of their
        /// end; overlapping ones stack downwards.
        /// </summary>
        private void UpdateAppointmentInfos()
        {
            this.infoWidth = this.Width;
            var infos = new List<AppointmentViewInfo>();
            var timelineView = this.schedulerViewInfo.TimelineView;
            bool isMonth = this.schedulerViewInfo.View == SchedulerView.TimelineMonth;
            double interval = SchedulerViewHelper.GetTimeInterval(timelineView);
            double intervalWidth = this.IntervalWidth;
            double lastX = this.visibleDates.Count * this.IntervalsPerDay * intervalWidth;
            // Maps a time to an x in the slot area. Times on dates outside the visible list snap
            // to 0 if earlier than the first date and to the end of the range otherwise.
            double ToX(DateTime time, bool isEnd)
            {
                int index = this.visibleDates.FindIndex(date => date == time.Date);
                if (index < 0)
                {
                    return time < this.visibleDates[0] ? 0 : lastX;
                }

                if (isMonth)
                {
                    // In month cells an end past midnight rounds up to the next cell: an end at
                    // 10:00 on date index 2 gives 3 interval widths.
                    return (index + (isEnd && time.TimeOfDay > TimeSpan.Zero ? 1 : 0)) * intervalWidth;
                }

                // Counts intervals from the start hour, clamped to the day's range. With a start
                // hour of 9 and a 30-minute interval, 10:15 gives (615 - 540) / 30 = 2.5 slots.
                double slots = Math.Clamp((time.TimeOfDay.TotalMinutes - (timelineView.StartHour * 60)) / interval, 0, this.IntervalsPerDay);
                return ((index * this.IntervalsPerDay) + slots) * intervalWidth;
            }

            // An all-day appointment ends at the next midnight after its end date, so it covers
            // its whole last day.
            DateTime End(SchedulerAppointment item) => item.IsAllDay ? item.EndTime.Date.AddDays(1) : item.EndTime;
            var resources = ResourceViewHelper.CanShowResourceView(this.schedulerViewInfo) ? this.schedulerViewInfo.SchedulerResources!.Cast<SchedulerResource?>().ToList() : new List<SchedulerResource?> { null };
            double rowTop = 0;
            foreach (var resource in resources)
            {
                var rowAppointments = this.appointments.Where(item => ResourceViewHelper.BelongsTo(item, resource));
                foreach (var (appointment, index, count) in AppointmentsViewHelper.GetOverlapIndexes(rowAppointments, item => item.StartTime, End))
                {
                    double x = ToX(appointment.StartTime, false);
                    // Width has a minimum of one cell in month and 2 otherwise, so short or
                    // zero-length appointments stay visible.
                    double width = Math.Max(isMonth ? intervalWidth : 2, ToX(End(appointment), true) - x);
                    // The overlap index picks the appointment's lane in the row. An appointment is
                    // kept only if it starts before the end of the visible range and its lane of
                    // 25 fits in the row height.
                    if (x < lastX && (index + 1) * AppointmentHeight <= this.GetRowHeight(resource))
                    {
                        // Height 23 leaves a 2-unit gap between stacked lanes.
                        infos.Add(new AppointmentViewInfo(appointment, new Rect(x, rowTop + (index * AppointmentHeight), width, AppointmentHeight - 2), index, resource));
                    }
                }

                rowTop += this.GetRowHeight(resource);
            }

            this.appointmentInfos = infos;
            // Passes the same list to the slot view, so drawing, template views and hit tests all
            // use one set of rectangles.
            this.timeSlotsView.UpdateAppointmentInfos(infos, timelineView.AppointmentTemplate);
        }
    }
}
