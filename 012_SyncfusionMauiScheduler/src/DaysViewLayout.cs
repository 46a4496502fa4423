/*
 * Lays out a days view from top to bottom: date headers and, when resources sit side by side, a
 * row of resource headers; then the all-day panel; then the time slots with a selection layer over
 * them. Vertical offsets are derived on demand from the header heights and the all-day panel's
 * height. Every hit test therefore subtracts HeaderRowsHeight or SlotsTop to turn a view point
 * into panel or slot coordinates. UpdateTimeSlotAppointments computes the rects of timed
 * appointments, caches them against the width and pushes them to the time slots view. Taps, double
 * taps and long presses all go through OnInteraction, which routes each point by vertical band and
 * raises the scheduler's interaction event.
 */
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The day, week and work week views: a header for each date (and, side by side, each
    /// resource), the all-day panel below it, and the time slots with the timed appointments in
    /// their date columns at their times.
    /// </summary>
    internal class DaysViewLayout : SchedulerLayout, INotifySchedulerLayout, ISchedulerView, IDaysViewInteraction, ITapGestureListener, IDoubleTapGestureListener, ILongPressGestureListener, ITouchListener
    {
        /// <summary>The height of the row of resource headers when resources lie side by side.</summary>
        private const double ResourceHeaderHeight = 50;

        private readonly ISchedulerViewInfo schedulerViewInfo;

        private readonly AllDayAppointmentsLayout allDayLayout;

        private readonly TimeSlotsView timeSlotsView;

        private readonly SelectionView selectionView;

        private readonly List<View> resourceHeaderViews = new List<View>();

        private List<DateTime> visibleDates;

        private List<DateTime> disabledDates;

        private List<SchedulerAppointment> appointments;

        /// <summary>
        /// Null means the rects must be rebuilt. infoWidth records the width they were built for
        /// and starts at -1, so the first arrange builds them.
        /// </summary>
        private List<AppointmentViewInfo>? appointmentInfos;

        private double infoWidth = -1;

        internal DaysViewLayout(ISchedulerViewInfo schedulerViewInfo, List<DateTime> visibleDates, List<DateTime> disabledDates)
        {
            this.schedulerViewInfo = schedulerViewInfo;
            this.visibleDates = visibleDates;
            this.disabledDates = disabledDates;
            this.appointments = schedulerViewInfo.VisibleAppointments;
            this.allDayLayout = new AllDayAppointmentsLayout(this.appointments, visibleDates, schedulerViewInfo, 0, this, disabledDates, null);
            this.timeSlotsView = new TimeSlotsView(schedulerViewInfo, this.GetSlotSemanticsNodes);
            // The selection layer ignores input, so gestures reach this layout's own listeners
            // rather than the layer.
            this.selectionView = new SelectionView(schedulerViewInfo, visibleDates) { InputTransparent = true };
            // Children are added in this order, so the selection layer sits over the time slots.
            this.Add(this.timeSlotsView);
            this.Add(this.selectionView);
            this.Add(this.allDayLayout);
            // Template resource header views are created only for side-by-side resources that have
            // a header template, in the order GetHeaderResources gives; LayoutArrangeChildren
            // places them.
            if (SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerViewInfo) && schedulerViewInfo.ResourceView?.HeaderTemplate is DataTemplate template)
            {
                foreach (var resource in this.GetHeaderResources())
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

        private bool IsHorizontalResourceView => SchedulerViewHelper.IsHorizontalResourceViewDesktop(this.schedulerViewInfo);

        /// <summary>
        /// A single-day layout without side-by-side resources has no header rows above the all-day
        /// panel.
        /// </summary>
        private bool IsSingleDay => !this.IsHorizontalResourceView && SchedulerViewHelper.IsSingleNumberOfDay(this.schedulerViewInfo.View, this.schedulerViewInfo.DaysView.NumberOfVisibleDays);

        private double ViewHeaderHeight => SchedulerViewHelper.GetViewHeaderHeight(this.schedulerViewInfo.View, this.schedulerViewInfo.DaysView.ViewHeaderSettings.Height);

        /// <summary>Gets the height of the date (and resource) headers above the all-day panel; none in a single day view, whose header sits beside it.</summary>
        private double HeaderRowsHeight => this.IsSingleDay ? 0 : this.ViewHeaderHeight + (this.IsHorizontalResourceView ? ResourceHeaderHeight : 0);

        private double RulerWidth => this.schedulerViewInfo.DaysView.TimeRulerWidth;

        /// <summary>
        /// Only side-by-side resources push the all-day panel right of the ruler; otherwise the
        /// panel starts at 0 and its ruler column acts as the expand toggle.
        /// </summary>
        private double AllDayX => this.IsHorizontalResourceView ? this.RulerWidth : 0;

        private double SlotHeight => this.schedulerViewInfo.DaysView.TimeIntervalHeight;

        /// <summary>Gets the top of the time slots.</summary>
        private double SlotsTop => this.HeaderRowsHeight + this.AllDayHeight;

        /// <summary>Gets the height of the all-day panel.</summary>
        internal double AllDayHeight => this.allDayLayout.GetAllDayLayoutHeight(this.ViewHeaderHeight);

        void INotifySchedulerLayout.UpdateVisibleAppointments(List<SchedulerAppointment>? events, bool isUpdateOnly)
        {
            this.appointments = events ?? new List<SchedulerAppointment>();
            // The all-day panel receives the same list, so both areas show one set of
            // appointments.
            this.allDayLayout.UpdateVisibleAppointments(this.appointments);
            // The old selection is cleared because the selected appointment may no longer be
            // shown.
            this.selectionView.ClearAppointmentSelection();
            // The cache is dropped and rebuilt at once, so the time slots view has the new rects
            // before the next measure.
            this.appointmentInfos = null;
            this.UpdateTimeSlotAppointments();
            this.InvalidateMeasure();
        }

        void ISchedulerView.UpdateVisibleDatesChange(List<DateTime> visibleDates, bool isRelativeResize)
        {
            this.visibleDates = visibleDates;
            this.allDayLayout.UpdateVisibleDatesChange(visibleDates);
            this.selectionView.UpdateVisibleDates(visibleDates);
            // New dates move the columns, so the cached rects are dropped; GetAppointmentInfos
            // rebuilds them on its next read.
            this.appointmentInfos = null;
            this.InvalidateMeasure();
        }

        void ISchedulerView.UpdateDisabledDatesChange(List<DateTime> disabledDates)
        {
            this.disabledDates = disabledDates;
            this.allDayLayout.UpdateDisabledDatesChange(disabledDates);
        }

        void INotifySchedulerLayout.RemoveHandler()
        {
            // Template views held by the all-day panel and the time slots are removed before the
            // children themselves are cleared.
            this.allDayLayout.RemoveHandlers();
            this.timeSlotsView.RemoveTemplateViews();
            this.Clear();
        }

        /// <summary>
        /// Gives the date and resource under a point of the time slots, at the exact time of the
        /// dragged appointment's top; above the slots, the date of the all-day column.
        /// </summary>
        (DateTime Date, SchedulerResource Resource) INotifySchedulerLayout.GetPositionToDateTime(Rect viewRect, Point p, Point logicalPoint)
        {
            // logicalPoint decides the column, the resource and whether the point lies above the
            // slots; p supplies the y used for the time.
            var resource = this.GetResource(logicalPoint.X);
            DateTime date = this.GetColumnDate(logicalPoint.X) ?? this.visibleDates[0];
            // A negative logical y lies above the slots in the all-day area, so only the date is
            // returned, at midnight.
            if (logicalPoint.Y < 0)
            {
                return (date.Date, resource!);
            }

            var daysView = this.schedulerViewInfo.DaysView;
            // A negative y is clamped to 0, which maps to StartHour.
            DateTime time = SelectionHelper.GetTimeFromHeight(Math.Max(0, p.Y), daysView.StartHour, this.SlotHeight, SchedulerViewHelper.GetTimeInterval(daysView), date);
            // The time is truncated to whole minutes, so 10:17:42.5 becomes 10:17.
            return (time.AddTicks(-(time.Ticks % TimeSpan.TicksPerMinute)), resource!);
        }

        void IDaysViewInteraction.ClearTimeSlotSelection()
        {
            this.selectionView.UpdateSelection(null);
        }

        void ITapGestureListener.OnTap(TapEventArgs e) => this.OnInteraction(e.TapPoint, true, e.TapCount);

        void IDoubleTapGestureListener.OnDoubleTap(TapEventArgs e) => this.OnInteraction(e.TapPoint, true, e.TapCount);

        void ILongPressGestureListener.OnLongPress(LongPressEventArgs e) => this.OnInteraction(e.TouchPoint, false, 1);

        /// <summary>
        /// Drags a picked-up appointment with the pointer and drops it on release.
        /// </summary>
        void ITouchListener.OnTouch(PointerEventArgs e) =>
            AppointmentsViewHelper.DeliverDragTouch(this.schedulerViewInfo.DragAndDropController, e, new Point(e.TouchPoint.X, e.TouchPoint.Y - this.SlotsTop));

        internal override Size LayoutMeasure(double widthConstraint, double heightConstraint)
        {
            // Infinite constraints are measured as 0, so the layout only takes a size its parent
            // gives it.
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
            double slotsTop = this.SlotsTop;
            // Slot height times intervals per day; for example, 24 intervals at 50 give 1200.
            double slotsHeight = SchedulerViewHelper.GetIntervalsPerDay(this.schedulerViewInfo.DaysView) * this.SlotHeight;
            // The all-day panel sits just under the header rows, and the slots start right below
            // it at SlotsTop.
            this.allDayLayout.Arrange(new Rect(this.AllDayX, this.HeaderRowsHeight, bounds.Width - this.AllDayX, this.AllDayHeight));
            this.timeSlotsView.Arrange(new Rect(0, slotsTop, bounds.Width, slotsHeight));
            this.selectionView.Arrange(new Rect(0, slotsTop, bounds.Width, slotsHeight));
            // A new width changes the column widths, so the appointment rects are rebuilt during
            // arrange.
            if (this.infoWidth != bounds.Width)
            {
                this.UpdateTimeSlotAppointments();
            }

            var resources = this.GetHeaderResources();
            for (int index = 0; index < this.resourceHeaderViews.Count; index++)
            {
                // Each header spans all dates when resources hold the dates, and one column
                // otherwise. For example, width 860, ruler 60, 2 dates and 2 resources give 200
                // per column, so resource-type headers are 400 wide and start at 60 and 460.
                int span = SchedulerViewHelper.IsResourceType(this.schedulerViewInfo) ? this.visibleDates.Count : 1;
                double columnWidth = (bounds.Width - this.RulerWidth) / (this.visibleDates.Count * this.schedulerViewInfo.SchedulerResources!.Count);
                this.resourceHeaderViews[index].Arrange(new Rect(this.RulerWidth + (index * span * columnWidth), this.ViewHeaderHeight, span * columnWidth, ResourceHeaderHeight));
            }

            return bounds.Size;
        }

        protected override ILayoutManager CreateLayoutManager()
        {
            return new SchedulerLayoutManager(this);
        }

        /// <summary>
        /// Acts on a tap or long press: on a date header, on the all-day panel (whose side column
        /// expands it), on an appointment, or on a time slot.
        /// </summary>
        private void OnInteraction(Point point, bool isTap, int tapCount)
        {
            var info = this.schedulerViewInfo;
            // Points in the header rows report a view header, or a resource header when below
            // ViewHeaderHeight, together with the column's date and resource.
            if (point.Y < this.HeaderRowsHeight)
            {
                DateTime? headerDate = this.GetColumnDate(point.X);
                bool isResourceHeader = point.Y >= this.ViewHeaderHeight;
                info.TriggerSchedulerInteractionEvent(isTap, tapCount, headerDate, isResourceHeader ? SchedulerElement.ResourceHeader : SchedulerElement.ViewHeader, null, true, this.GetResource(point.X));
                return;
            }

            if (point.Y < this.SlotsTop)
            {
                // The point is moved into panel coordinates by removing the panel's left offset
                // and the header rows.
                var allDayPoint = new Point(point.X - this.AllDayX, point.Y - this.HeaderRowsHeight);
                // A tap in the ruler column of a vertical multi-day layout toggles the panel when
                // it has more rows than fit collapsed, resizes the panel and re-measures so that
                // SlotsTop moves.
                if (isTap && !this.IsHorizontalResourceView && !this.IsSingleDay && point.X < this.RulerWidth && this.allDayLayout.IsExpandable())
                {
                    this.allDayLayout.UpdateIsExpanded();
                    this.allDayLayout.UpdateAllDayLayoutHeight(1, this.allDayLayout.IsExpaned());
                    this.InvalidateMeasure();
                    return;
                }

                // Otherwise the gesture goes to the panel, with the resource found across the
                // panel's own width.
                var allDayResource = this.IsHorizontalResourceView ? ResourceViewHelper.GetSelectedHorizontalResourceView(info, allDayPoint.X, this.Width - this.AllDayX) : null;
                this.allDayLayout.OnTapGestureAction(allDayPoint, isTap, tapCount, false, allDayResource);
                return;
            }

            // Below the all-day panel, points are made relative to SlotsTop so they match the
            // cached rects.
            var slotPoint = new Point(point.X, point.Y - this.SlotsTop);
            var resource = this.GetResource(point.X);
            var appointmentInfo = this.GetAppointmentInfos().FirstOrDefault(item => item.AppointmentViewRect.Contains(slotPoint));
            if (appointmentInfo != null)
            {
                // A long press that starts a drag ends handling here, with no interaction event.
                if (!isTap && info.DragAndDropController?.StartDrag(appointmentInfo, slotPoint) == true)
                {
                    return;
                }

                var appointment = appointmentInfo.Appointment;
                info.TriggerSchedulerInteractionEvent(isTap, tapCount, appointment.StartTime, SchedulerElement.Appointment, new List<object> { appointment }, resource: appointmentInfo.Resource);
                if (isTap)
                {
                    // Every rect of the same appointment object is highlighted, as it may have one
                    // rect per date column.
                    var rects = this.GetAppointmentInfos().Where(item => item.Appointment == appointment).Select(item => item.AppointmentViewRect).ToList();
                    // The scheduler's selected background wins; otherwise the color is derived
                    // from the appointment's own background.
                    Color color = info.SelectedAppointmentBackground != null ? info.SelectedAppointmentBackground.BrushToColorConverter() : SelectionHelper.GetAppointmentSelectionColor(appointment.Background);
                    this.selectionView.UpdateSelection(null, rects, color);
                    // Only one selection shows at a time, so any all-day appointment selection is
                    // cleared.
                    this.allDayLayout.ClearAppointmentSelection();
                }

                return;
            }

            // An empty list of time regions is passed, so regions play no part in choosing the
            // slot.
            DateTime? slot = SelectionHelper.GetDayViewSelectedDate(slotPoint, info, this.visibleDates, new List<SchedulerTimeRegion>(), this.Width, this.SlotHeight, info.IsRTLLayout, this.RulerWidth, resource);
            // When CanSelectTimeSlot rejects the slot against the disabled dates and the minimum
            // and maximum, no event is raised.
            if (slot == null || !SelectionHelper.CanSelectTimeSlot(slot.Value, this.disabledDates, info.MinimumDateTime, info.MaximumDateTime, info.View, info.DaysView))
            {
                return;
            }

            info.TriggerSchedulerInteractionEvent(isTap, tapCount, slot, SchedulerElement.SchedulerCell, null, resource: resource);
            if (isTap)
            {
                this.selectionView.UpdateSelection(slot);
                this.allDayLayout.ClearAppointmentSelection();
            }
        }

        /// <summary>
        /// Gives a node for each time slot of each date (and resource) column, read as its date
        /// and time (and resource).
        /// </summary>
        private List<SemanticsNode> GetSlotSemanticsNodes(double width, double height)
        {
            // Ids follow the order of creation: every slot of a date for each resource in turn,
            // then the next date.
            var nodes = new List<SemanticsNode>();
            var daysView = this.schedulerViewInfo.DaysView;
            var resources = this.IsHorizontalResourceView ? this.schedulerViewInfo.SchedulerResources!.Cast<SchedulerResource?>().ToList() : new List<SchedulerResource?> { null };
            foreach (var date in this.visibleDates)
            {
                foreach (var resource in resources)
                {
                    SelectionHelper.CellSelectionStartXPosition(new RectF(0, 0, (float)width, 0), this.schedulerViewInfo, this.visibleDates, date, resource?.Id!, out float columnWidth, out float x, this.schedulerViewInfo.IsRTLLayout, this.RulerWidth);
                    for (int slot = 0; slot < SchedulerViewHelper.GetIntervalsPerDay(daysView); slot++)
                    {
                        // For example, StartHour 8 and a 30-minute interval make slot 3 read as
                        // 9:30 on that date.
                        DateTime time = date.AddHours(daysView.StartHour).AddMinutes(slot * SchedulerViewHelper.GetTimeInterval(daysView));
                        // Bounds are in slot coordinates with y from 0; the ruler width is added
                        // to x except in right-to-left layouts.
                        nodes.Add(new SemanticsNode { Id = nodes.Count, Bounds = new Rect(x + (this.schedulerViewInfo.IsRTLLayout ? 0 : this.RulerWidth), slot * this.SlotHeight, columnWidth, this.SlotHeight), Text = resource == null ? $"{time:g}" : $"{time:g}, {resource.Name}" });
                    }
                }
            }

            return nodes;
        }

        private DateTime? GetColumnDate(double x)
        {
            // The all-day offset is removed from both x and width, so header columns line up with
            // the all-day panel's columns.
            return SelectionHelper.GetDaysViewHoverDate(new Point(x - this.AllDayX, 0), this.visibleDates, this.schedulerViewInfo, this.Width - this.AllDayX);
        }

        private SchedulerResource? GetResource(double x)
        {
            // A resource is found only when resources sit side by side, measured from the ruler's
            // right edge; otherwise the result is null.
            return this.IsHorizontalResourceView ? ResourceViewHelper.GetSelectedHorizontalResourceView(this.schedulerViewInfo, x - this.RulerWidth, this.Width - this.RulerWidth) : null;
        }

        /// <summary>
        /// Gives the resources in the order of their header cells: each once when resources hold
        /// the dates, and once a date otherwise.
        /// </summary>
        private List<SchedulerResource> GetHeaderResources()
        {
            var resources = this.schedulerViewInfo.SchedulerResources ?? new List<SchedulerResource>();
            // When not resource type, the list repeats once per date; 2 dates with resources A and
            // B give A, B, A, B.
            return SchedulerViewHelper.IsResourceType(this.schedulerViewInfo) ? resources : this.visibleDates.SelectMany(date => resources).ToList();
        }

        private List<AppointmentViewInfo> GetAppointmentInfos()
        {
            // Rebuilt lazily when the cache was dropped or the width moved since it was built.
            if (this.appointmentInfos == null || this.infoWidth != this.Width)
            {
                this.UpdateTimeSlotAppointments();
            }

            return this.appointmentInfos!;
        }

        /// <summary>
        /// Places the timed appointments: in each date (and resource) column, overlapping ones
        /// share the width side by side, from their start to their end (or the minimum duration),
        /// within the shown hours.
        /// </summary>
        private void UpdateTimeSlotAppointments()
        {
            // Recording the width first lets later reads reuse this list until Width changes.
            this.infoWidth = this.Width;
            var infos = new List<AppointmentViewInfo>();
            var daysView = this.schedulerViewInfo.DaysView;
            double interval = SchedulerViewHelper.GetTimeInterval(daysView);
            TimeSpan minimum = daysView.MinimumAppointmentDuration;
            var resources = this.IsHorizontalResourceView ? this.schedulerViewInfo.SchedulerResources!.Cast<SchedulerResource?>().ToList() : new List<SchedulerResource?> { null };
            foreach (var date in this.visibleDates)
            {
                DateTime dayStart = date.AddHours(daysView.StartHour);
                DateTime dayEnd = date.AddHours(daysView.EndHour);
                foreach (var resource in resources)
                {
                    SelectionHelper.CellSelectionStartXPosition(new RectF(0, 0, (float)Math.Max(0, this.Width), 0), this.schedulerViewInfo, this.visibleDates, date, resource?.Id!, out float columnWidth, out float columnX, this.schedulerViewInfo.IsRTLLayout, this.RulerWidth);
                    // In left-to-right layouts, column positions start after the ruler.
                    columnX += this.schedulerViewInfo.IsRTLLayout ? 0 : (float)this.RulerWidth;
                    // Start clips an appointment that began before the shown hours to dayStart.
                    DateTime Start(SchedulerAppointment item) => item.StartTime < dayStart ? dayStart : item.StartTime;
                    DateTime End(SchedulerAppointment item)
                    {
                        // End stretches short appointments to the minimum duration, then clips at
                        // dayEnd. For example, a 5-minute item with a 30-minute minimum ends 30
                        // minutes after its start.
                        DateTime end = item.EndTime - item.StartTime < minimum ? item.StartTime + minimum : item.EndTime;
                        return end > dayEnd ? dayEnd : end;
                    }

                    // Only timed appointments on this date and resource whose clipped times
                    // overlap the shown hours are placed.
                    var dayAppointments = this.appointments.Where(item => !item.IsSpanned && item.IsOnDate(date) && ResourceViewHelper.BelongsTo(item, resource) && Start(item) < dayEnd && End(item) > dayStart);
                    // GetOverlapIndexes works on the clipped times; each appointment takes a
                    // 1/count share of the column at its index.
                    foreach (var (appointment, index, count) in AppointmentsViewHelper.GetOverlapIndexes(dayAppointments, Start, End))
                    {
                        // For example, with StartHour 8, a 30-minute interval and a slot height of
                        // 50, an appointment from 9:00 to 10:15 gets top 100 and height 125; the
                        // height never goes below 1.
                        double top = (Start(appointment) - dayStart).TotalMinutes / interval * this.SlotHeight;
                        double height = Math.Max(1, (End(appointment) - Start(appointment)).TotalMinutes / interval * this.SlotHeight);
                        double width = columnWidth / count;
                        // The overlap index is stored as the info's position.
                        infos.Add(new AppointmentViewInfo(appointment, new Rect(columnX + (index * width), top, width, height), index, resource));
                    }
                }
            }

            this.appointmentInfos = infos;
            // Each rebuild hands the time slots view the new rects together with the current
            // appointment template.
            this.timeSlotsView.UpdateAppointmentInfos(infos, daysView.AppointmentTemplate);
        }
    }
}
