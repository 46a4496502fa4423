/*
 * Lays out and draws the appointments of the all-day panel. CreateInfos packs each spanned
 * appointment into rows, keeping a separate set of rows per resource, and builds a rect for each
 * placed piece. GetInfos caches that list until the view's width changes, and the update methods
 * force a rebuild by setting infoWidth to NaN. When collapsed, GetInfos hides every row from
 * CollapsedRowCount − 1 on, and OnDraw writes a "+N" count for each column in that row. When a
 * template is set, ArrangeContent creates one view per shown info and drawing skips the rects. The
 * touch and tap handlers use the same infos to find the appointment under a point and hand drags
 * to the drag-and-drop controller.
 */
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Places the all-day appointments, and those that last a day or more, in rows across the
    /// date columns of a days view. Collapsed, rows from the last shown one on are summed up as
    /// "+N" under each date.
    /// </summary>
    internal class AllDayAppointmentsView : SfView
    {
        /// <summary>
        /// Height of each row. Rects use this value minus 2, so stacked rows keep a gap, and the
        /// "+N" row's top is (CollapsedRowCount − 1) × 20.
        /// </summary>
        private const double AppointmentHeight = 20;

        private readonly ISchedulerViewInfo schedulerViewInfo;

        /// <summary>
        /// Views made from the days view's appointment template, one per shown info and in the same
        /// order, so view i is arranged at the rect of infos[i].
        /// </summary>
        private readonly List<View> templateViews = new List<View>();

        private List<SchedulerAppointment> appointments;

        private List<DateTime> visibleDates;

        /// <summary>
        /// Cached placement built by CreateInfos; it holds every row, overflow included, and
        /// GetInfos filters it.
        /// </summary>
        private List<AppointmentViewInfo> appointmentInfos = new List<AppointmentViewInfo>();

        /// <summary>
        /// The width the cache was built for. NaN never equals itself, so setting this to NaN makes
        /// the next GetInfos call rebuild.
        /// </summary>
        private double infoWidth = double.NaN;

        private bool isExpanded;

        /// <summary>
        /// Info from the last tap or long press; it is reset when the appointments change, because
        /// the old info no longer belongs to the new list.
        /// </summary>
        private AppointmentViewInfo? selectedInfo;

        /// <summary>
        /// Set when the pointer is pressed, together with pressedPoint, so that
        /// EnableAppointmentDragging can start a drag later from where the press began.
        /// </summary>
        private AppointmentViewInfo? pressedInfo;

        private Point pressedPoint;

        private double totalDayViewWidth;

        internal AllDayAppointmentsView(List<SchedulerAppointment> visibleAppointments, List<DateTime> visibleDates, ISchedulerViewInfo schedulerViewInfo, IDaysViewInteraction? dayViewInteraction, Action<SemanticsNode, bool>? createAccessibilityInfo)
        {
            this.appointments = visibleAppointments;
            this.visibleDates = visibleDates;
            this.schedulerViewInfo = schedulerViewInfo;
            // Canvas drawing goes below the content, so template child views, when present, sit
            // above it.
            this.DrawingOrder = DrawingOrder.BelowContent;
        }

        /// <summary>Gets the number of rows shown collapsed, the last of them for the "+N" counts.</summary>
        private int CollapsedRowCount => !SchedulerViewHelper.IsHorizontalResourceViewDesktop(this.schedulerViewInfo)
            && SchedulerViewHelper.IsSingleNumberOfDay(this.schedulerViewInfo.View, this.schedulerViewInfo.DaysView.NumberOfVisibleDays) ? 4 : 3;

        internal void UpdateVisibleDates(List<DateTime> visibleDates)
        {
            this.visibleDates = visibleDates;
            // New dates move the columns, so the cached infos are dropped before the redraw.
            this.infoWidth = double.NaN;
            this.InvalidateDrawable();
        }

        internal void UpdateVisibleAppointments(List<SchedulerAppointment> visibleAppointments)
        {
            this.appointments = visibleAppointments;
            this.selectedInfo = null;
            this.infoWidth = double.NaN;
            // Measure is invalidated along with drawing, so the layout is measured again for the
            // new appointments.
            this.InvalidateMeasure();
            this.InvalidateDrawable();
        }

        internal bool IsExpaned() => this.isExpanded;

        /// <summary>
        /// True when the appointments take more rows than the collapsed panel holds, for example 5
        /// rows against 3.
        /// </summary>
        internal bool IsExpandable() => this.GetMaxPosition() > this.CollapsedRowCount;

        internal void UpdateIsExpaned()
        {
            // Toggling also drops the cache; the collapsed filter in GetInfos then yields a
            // different subset of the rebuilt list.
            this.isExpanded = !this.isExpanded;
            this.infoWidth = double.NaN;
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Gives the number of rows the appointments take.
        /// </summary>
        internal int GetMaxPosition()
        {
            // Overflow rows are included, so the count covers all rows whether or not the panel is
            // collapsed. Positions are zero-based, hence the +1: positions 0 to 4 give 5 rows.
            var infos = this.GetInfos(includeOverflow: true);
            return infos.Count == 0 ? 0 : infos.Max(info => info.Position) + 1;
        }

        /// <summary>
        /// Gives the shown appointment under a point.
        /// </summary>
        internal AppointmentViewInfo? GetAppointmentViewInfo(Point point)
        {
            // Only shown infos are searched, so an appointment hidden in the overflow of a
            // collapsed panel is never hit. When rects overlap, the first one in placement order
            // wins.
            return this.GetInfos().FirstOrDefault(info => info.AppointmentViewRect.Contains(point));
        }

        /// <summary>
        /// Handles a tap (<paramref name="isSelect"/>) or a long press: a tap reports the
        /// appointment or all-day cell under it; a long press on an appointment picks it up to be
        /// dragged, which <paramref name="dragStart"/> tells the panel.
        /// </summary>
        internal void OnTapGestureAction(Point position, bool isSelect, int count, bool isSemanticsClick, out bool dragStart, SchedulerResource? resource = null)
        {
            var info = this.GetAppointmentViewInfo(position);
            // The date is resolved even when an appointment is hit, so the interaction event
            // always carries the column's date.
            DateTime? date = SelectionHelper.GetDaysViewHoverDate(position, this.visibleDates, this.schedulerViewInfo, this.Width);
            // Updated on every gesture, including to null when empty space is hit.
            this.selectedInfo = info;
            // Only a long press (isSelect false) on an appointment can start a drag, and only when
            // a controller exists and StartDrag accepts it. Every other case is reported as an
            // interaction below.
            dragStart = !isSelect && info != null && this.schedulerViewInfo.DragAndDropController?.StartDrag(info, position) == true;
            if (dragStart)
            {
                return;
            }

            // On empty panel space, the event carries every spanned appointment on that date for
            // the resource, or null when there are none.
            var hit = info != null ? new List<object> { info.Appointment } : this.GetDateAppointments(date, resource);
            this.schedulerViewInfo.TriggerSchedulerInteractionEvent(isSelect, count, date, info != null ? SchedulerElement.Appointment : SchedulerElement.AllDayPanel, hit, resource: resource);
        }

        /// <summary>
        /// Gives the appointment being dragged, or the one last tapped when it covers the date and
        /// resource.
        /// </summary>
        internal AppointmentViewInfo? GetSelectedAppointmentViewInfo(bool dragStart, DateTime? date, object? resourceId, int resourceIndex = -1)
        {
            if (dragStart)
            {
                // While a drag is in progress, the controller's dragging info takes precedence
                // over the last tap.
                return this.schedulerViewInfo.DragAndDropController?.DraggingInfo;
            }

            var info = this.selectedInfo;
            // A null date or resource id skips that check, and an info with no resource matches
            // any resource id.
            return info != null && (date == null || info.Appointment.IsOnDate(date.Value)) && (resourceId == null || info.Resource == null || info.Resource.Id.Equals(resourceId)) ? info : null;
        }

        internal bool CanSelectAppointment(SchedulerAppointment appointment, out List<Rect> rects)
        {
            // Matches by reference, or a different object with the same Source and start time, so
            // a copy of an appointment still finds its rects. Each rect is one placed piece in a
            // column.
            rects = this.GetInfos().Where(info => info.Appointment == appointment || (info.Appointment.Source == appointment.Source && info.Appointment.StartTime == appointment.StartTime)).Select(info => info.AppointmentViewRect).ToList();
            return rects.Count > 0;
        }

        internal void EnableAppointmentDragging()
        {
            // Nothing happens unless the last press landed on an appointment.
            if (this.pressedInfo != null)
            {
                this.schedulerViewInfo.DragAndDropController?.StartDrag(this.pressedInfo, this.pressedPoint);
            }
        }

        /// <summary>
        /// Follows a pointer: a press marks the appointment under it, a move drags a picked-up
        /// appointment, and the end drops it on the date column under the pointer.
        /// </summary>
        internal void OnTouch(Point location, Point timeSlotLocation, GestureStatus status)
        {
            var controller = this.schedulerViewInfo.DragAndDropController;
            // Started records the press, Running moves an active drag, and any other status ends
            // the gesture.
            if (status == GestureStatus.Started)
            {
                this.pressedPoint = location;
                this.pressedInfo = this.GetAppointmentViewInfo(location);
            }
            else if (status == GestureStatus.Running)
            {
                controller?.Drag(location);
            }
            else if (AppointmentsViewHelper.IsAppointmentDragging(controller))
            {
                // On release during a drag, the appointment keeps its time of day and moves to the
                // date of the column under the pointer. For example, 9:30 on the 3rd dropped on
                // the 5th's column becomes 9:30 on the 5th.
                DateTime? date = SelectionHelper.GetDaysViewHoverDate(location, this.visibleDates, this.schedulerViewInfo, this.Width);
                var resource = SchedulerViewHelper.IsHorizontalResourceViewDesktop(this.schedulerViewInfo) ? ResourceViewHelper.GetSelectedHorizontalResourceView(this.schedulerViewInfo, location.X, this.Width) : null;
                // A release outside every column gives no date, so Drop is not called.
                if (date != null)
                {
                    controller!.Drop(date.Value.Date + controller.DraggingInfo!.Appointment.StartTime.TimeOfDay, resource);
                }
            }
        }

        internal void RemoveAppointmentTemplateHandlers()
        {
            // Each template view is removed from the panel before the list is cleared, so
            // ArrangeContent can build a fresh set.
            foreach (var view in this.templateViews)
            {
                this.Remove(view);
            }

            this.templateViews.Clear();
        }

        /// <summary>
        /// The "+N" counts are drawn, so no template views are made for them.
        /// </summary>
        internal void RemoveMoreTemplateHandlers()
        {
        }

        internal void UpdateTotalDayViewWidth(double width)
        {
            this.totalDayViewWidth = width;
        }

        /// <inheritdoc/>
        protected override List<SemanticsNode>? GetSemanticsNodesCore(double width, double height)
        {
            // Node ids are the indexes of the shown infos, so they hold only until the infos
            // change. Each node reads as the subject followed by short start and end dates.
            return this.GetInfos().Select((info, index) => new SemanticsNode { Id = index, Bounds = info.AppointmentViewRect, Text = $"{info.Appointment.Subject}, {info.Appointment.StartTime:d} - {info.Appointment.EndTime:d}" }).ToList();
        }

        /// <inheritdoc/>
        protected override Size ArrangeContent(Rect bounds)
        {
            var infos = this.GetInfos();
            // Template views are recreated only when their count differs from the shown infos, for
            // example after expanding shows more rows.
            if (this.templateViews.Count != infos.Count && this.schedulerViewInfo.DaysView.AppointmentTemplate is DataTemplate template)
            {
                this.RemoveAppointmentTemplateHandlers();
                foreach (var info in infos)
                {
                    var view = (View)template.CreateContent();
                    view.BindingContext = info.Appointment;
                    this.templateViews.Add(view);
                    this.Add(view);
                }
            }

            // Both bounds are checked because, without a template, the view list stays empty while
            // infos do not.
            for (int index = 0; index < this.templateViews.Count && index < infos.Count; index++)
            {
                this.templateViews[index].Arrange(infos[index].AppointmentViewRect);
            }

            return bounds.Size;
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            // Rects and subjects are drawn only when no template views exist; with templates the
            // loop runs over an empty list.
            foreach (var info in this.templateViews.Count == 0 ? this.GetInfos() : new List<AppointmentViewInfo>())
            {
                canvas.FillColor = info.Appointment.Background.BrushToColorConverter();
                canvas.FillRectangle(info.AppointmentViewRect);
                canvas.FontColor = Colors.White;
                canvas.DrawString(info.Appointment.Subject, info.AppointmentViewRect, HorizontalAlignment.Left, VerticalAlignment.Center);
            }

            if (!this.isExpanded && this.IsExpandable())
            {
                canvas.FontColor = Colors.Gray;
                // Counts are grouped by each info's X, that is, the column where its piece starts,
                // and cover rows from CollapsedRowCount − 1 on. With 3 collapsed rows, pieces in
                // rows 2, 3 and 4 starting in one column draw "+3" at y = 40.
                foreach (var group in this.GetInfos(includeOverflow: true).Where(info => info.Position >= this.CollapsedRowCount - 1).GroupBy(info => info.AppointmentViewRect.X))
                {
                    canvas.DrawString($"+{group.Count()}", (float)group.Key, (float)((this.CollapsedRowCount - 1) * AppointmentHeight), 40, (float)AppointmentHeight, HorizontalAlignment.Left, VerticalAlignment.Center);
                }
            }
        }

        private List<object>? GetDateAppointments(DateTime? date, SchedulerResource? resource)
        {
            // Only spanned appointments count, and a null date matches nothing, so the method
            // returns null.
            var dateAppointments = this.appointments.Where(appointment => appointment.IsSpanned && date != null && appointment.IsOnDate(date.Value) && ResourceViewHelper.BelongsTo(appointment, resource)).Cast<object>().ToList();
            return dateAppointments.Count > 0 ? dateAppointments : null;
        }

        /// <summary>
        /// Places the spanned appointments: in each resource's columns, an appointment takes the
        /// first row free across the dates it covers. Collapsed, rows from the last shown one on
        /// are left out unless <paramref name="includeOverflow"/>.
        /// </summary>
        private List<AppointmentViewInfo> GetInfos(bool includeOverflow = false)
        {
            // The negated equality makes a NaN infoWidth, which equals nothing, trigger a rebuild;
            // otherwise the cache is reused until Width changes.
            if (!(this.infoWidth == this.Width))
            {
                this.infoWidth = this.Width;
                this.appointmentInfos = this.CreateInfos();
            }

            // Rows from CollapsedRowCount − 1 on are dropped only when the panel is collapsed and
            // the rows exceed CollapsedRowCount. With exactly 3 rows and a CollapsedRowCount of 3,
            // all three rows show.
            return includeOverflow || this.isExpanded || !this.IsExpandableRows() ? this.appointmentInfos : this.appointmentInfos.Where(info => info.Position < this.CollapsedRowCount - 1).ToList();
        }

        /// <summary>
        /// Reads the cached list directly, so it depends on GetInfos having rebuilt the cache
        /// first.
        /// </summary>
        private bool IsExpandableRows() => this.appointmentInfos.Count > 0 && this.appointmentInfos.Max(info => info.Position) + 1 > this.CollapsedRowCount;

        private List<AppointmentViewInfo> CreateInfos()
        {
            var infos = new List<AppointmentViewInfo>();
            bool horizontal = SchedulerViewHelper.IsHorizontalResourceViewDesktop(this.schedulerViewInfo);
            // Without side-by-side resources, a single null entry stands for all of them, and
            // BelongsTo receives null for it.
            var resources = horizontal ? this.schedulerViewInfo.SchedulerResources!.Cast<SchedulerResource?>().ToList() : new List<SchedulerResource?> { null };
            // Vertical layouts offset every rect by the time ruler header width; horizontal
            // resource layouts start at 0.
            double startX = horizontal ? 0 : SchedulerViewHelper.GetTimeRulerBasedViewHeaderWidth(this.schedulerViewInfo.DaysView.TimeRulerWidth, this.schedulerViewInfo.DaysView.NumberOfVisibleDays, this.schedulerViewInfo.View, this.schedulerViewInfo.DaysView.TimeRulerWidth);
            double width = Math.Max(0, this.Width);
            for (int resourceIndex = 0; resourceIndex < resources.Count; resourceIndex++)
            {
                var resource = resources[resourceIndex];
                // Each row is an array with one bool per visible date, marking occupied columns.
                // Rows are built per resource, so different resources never share occupancy.
                var rows = new List<bool[]>();
                foreach (var appointment in this.appointments.Where(item => item.IsSpanned && ResourceViewHelper.BelongsTo(item, resource)))
                {
                    // first and last bound the visible dates the appointment covers; an
                    // appointment on none of them is skipped.
                    int first = this.visibleDates.FindIndex(appointment.IsOnDate);
                    int last = this.visibleDates.FindLastIndex(appointment.IsOnDate);
                    if (first < 0)
                    {
                        continue;
                    }

                    // First fit: the appointment takes the lowest row whose cells from first to
                    // last are all free. For example, A on days 0–2 takes row 0, B on day 1 opens
                    // row 1, and C on day 3 fits back into row 0.
                    int row = rows.FindIndex(cells => !cells.Skip(first).Take(last - first + 1).Any(cell => cell));
                    if (row < 0)
                    {
                        row = rows.Count;
                        rows.Add(new bool[this.visibleDates.Count]);
                    }

                    for (int day = first; day <= last; day++)
                    {
                        rows[row][day] = true;
                    }

                    for (int day = first; day <= last; day++)
                    {
                        // SelectionHelper gives each date and resource column's x and width; the
                        // piece's y is row × AppointmentHeight.
                        SelectionHelper.CellSelectionStartXPosition(new RectF(0, 0, (float)width, 0), this.schedulerViewInfo, this.visibleDates, this.visibleDates[day], resource?.Id!, out float columnWidth, out float x, this.schedulerViewInfo.IsRTLLayout, startX);
                        // In left-to-right vertical layouts with several dates, each later day
                        // widens the previous rect (infos[^1], added for the day before), giving
                        // one rect across the span. Right-to-left and horizontal resource layouts
                        // keep one rect per date.
                        if (!horizontal && this.visibleDates.Count > 1 && day > first && !this.schedulerViewInfo.IsRTLLayout)
                        {
                            var previous = infos[^1];
                            previous.AppointmentViewRect = new Rect(previous.AppointmentViewRect.X, previous.AppointmentViewRect.Y, previous.AppointmentViewRect.Width + columnWidth, previous.AppointmentViewRect.Height);
                            continue;
                        }

                        // In right-to-left layouts, startX is not added to x.
                        infos.Add(new AppointmentViewInfo(appointment, new Rect(x + (this.schedulerViewInfo.IsRTLLayout ? 0 : startX), row * AppointmentHeight, columnWidth, AppointmentHeight - 2), row, resource));
                    }
                }
            }

            return infos;
        }
    }
}
