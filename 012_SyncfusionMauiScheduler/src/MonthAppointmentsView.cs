/*
 * Lays out and paints the month view's appointments. UpdateAppointmentInfos turns the visible
 * appointments and dates into AppointmentViewInfo rectangles, one for each week an appointment
 * covers, and runs again whenever the dates, appointments or arranged size change. Hit tests,
 * selection rectangles, semantics nodes, template views and painted bars all read that one list.
 * When an appointment template is set, one template view is made per info in the same order, and
 * ArrangeContent pairs them by index, so the two lists are always rebuilt together. In indicator
 * mode no infos are built, and OnDraw paints up to three dots per date straight from the
 * appointment list.
 */
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Places the appointments of the month view in its cells: as bars that run across the days
    /// of each week they cover, stacked under the date, or as a dot for each in indicator mode.
    /// </summary>
    internal class MonthAppointmentsView : SfView
    {
        /// <summary>The height of an appointment bar.</summary>
        private const double AppointmentHeight = 20;

        private readonly ISchedulerViewInfo schedulerViewInfo;

        /// <summary>
        /// Space kept at the top of each cell for the date. It is subtracted from the cell height
        /// when bar rows are counted and added to every bar's Y.
        /// </summary>
        private readonly float headerHeight;

        private readonly Action<SemanticsNode> onSemanticsNodeClick;

        private readonly Func<double, double, List<SemanticsNode>?> getCellSemanticsNodes;

        /// <summary>
        /// Views made from the appointment template, in the same order as appointmentInfos.
        /// ArrangeContent relies on that pairing, and OnDraw paints no bars while any of these
        /// views exist.
        /// </summary>
        private readonly List<View> templateViews = new List<View>();

        /// <summary>
        /// Dates in row order, seven per week. Dates past the last full week get no bars, because
        /// the week count is Count / 7.
        /// </summary>
        private List<DateTime> visibleDates;

        private List<SchedulerAppointment> appointments = new List<SchedulerAppointment>();

        /// <summary>
        /// Holds one entry per appointment per week it appears in, so an appointment spanning
        /// several weeks has several entries. Only bars that fit in the cell are kept.
        /// </summary>
        private List<AppointmentViewInfo> appointmentInfos = new List<AppointmentViewInfo>();

        /// <summary>
        /// The last arranged size. It stays empty until the first arrange, which stops
        /// UpdateAppointmentInfos from building infos before the cells have a width.
        /// </summary>
        private Size viewSize;

        /// <summary>
        /// The info under the pointer at the latest press. It is kept until release so that
        /// EnableAppointmentDragging can start a drag from it.
        /// </summary>
        private AppointmentViewInfo? pressedInfo;

        private Point pressedPoint;

        internal MonthAppointmentsView(ISchedulerViewInfo schedulerViewInfo, List<DateTime> visibleDates, float headerHeight, Action<SemanticsNode> onSemanticsNodeClick, Func<double, double, List<SemanticsNode>?> getCellSemanticsNodes)
        {
            this.schedulerViewInfo = schedulerViewInfo;
            this.visibleDates = visibleDates;
            this.headerHeight = headerHeight;
            this.onSemanticsNodeClick = onSemanticsNodeClick;
            this.getCellSemanticsNodes = getCellSemanticsNodes;
            this.DrawingOrder = DrawingOrder.BelowContent;
            // No infos are built here because viewSize is still empty; the first ArrangeContent
            // builds them.
            this.appointments = schedulerViewInfo.VisibleAppointments;
        }

        internal bool IsAppointmentIndicatorMode() => this.schedulerViewInfo.MonthView.AppointmentDisplayMode == SchedulerMonthAppointmentDisplayMode.Indicator;

        internal void UpdateVisibleAppointments(List<SchedulerAppointment>? appointments, List<DateTime> visibleDates)
        {
            // A null list is treated as no appointments, so the queries below never see null.
            this.appointments = appointments ?? new List<SchedulerAppointment>();
            this.visibleDates = visibleDates;
            // Infos are rebuilt before the redraw so that hit tests and painting use the new dates
            // straight away.
            this.UpdateAppointmentInfos();
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Gives the rectangles of the appointment under a point, and the appointment.
        /// </summary>
        internal List<Rect>? GetSelectedAppointmentViewRect(Point point, out SchedulerAppointment? appointment)
        {
            // When no bar contains the point, both the returned list and the appointment are null.
            var info = this.appointmentInfos.FirstOrDefault(item => item.AppointmentViewRect.Contains(point));
            appointment = info?.Appointment;
            // Every rectangle of the hit appointment is returned, one per week it spans, so a
            // multi-week appointment is highlighted in all its pieces.
            return info == null ? null : this.GetRects(info.Appointment);
        }

        internal bool CanSelectAppointment(SchedulerAppointment appointment, out List<Rect> rects)
        {
            // An empty list means the appointment has no bar here, either because it misses the
            // visible dates or because its row did not fit in the cell.
            rects = this.GetRects(appointment);
            return rects.Count > 0;
        }

        /// <summary>
        /// Gives the appointments that fall on a date, or null when none does.
        /// </summary>
        internal List<object>? GetSelectedCellAppointments(DateTime date)
        {
            var cellAppointments = this.appointments.Where(appointment => appointment.IsOnDate(date)).Cast<object>().ToList();
            // Gives null rather than an empty list when no appointment falls on the date.
            return cellAppointments.Count > 0 ? cellAppointments : null;
        }

        /// <summary>
        /// Lets the appointment under the pressing pointer be dragged, after a long press.
        /// </summary>
        internal void EnableAppointmentDragging()
        {
            // Does nothing when the press missed every bar, or after a release has cleared
            // pressedInfo.
            if (this.pressedInfo != null)
            {
                this.schedulerViewInfo.DragAndDropController?.StartDrag(this.pressedInfo, this.pressedPoint);
            }
        }

        /// <summary>
        /// Follows a pointer over the cells: a press marks the appointment under it, a move drags
        /// a picked-up appointment, and the release drops it.
        /// </summary>
        internal void OnTouch(Point point, GestureStatus status)
        {
            // The controller may be null; a move then does nothing, and a release only clears the
            // press.
            var controller = this.schedulerViewInfo.DragAndDropController;
            switch (status)
            {
                case GestureStatus.Started:
                    this.pressedPoint = point;
                    // A press only records the target. The drag itself starts later, from
                    // EnableAppointmentDragging.
                    this.pressedInfo = this.appointmentInfos.FirstOrDefault(item => item.AppointmentViewRect.Contains(point));
                    break;
                case GestureStatus.Running:
                    controller?.Drag(point);
                    break;
                // Any status other than Started and Running ends the gesture. A drag in progress
                // is dropped at the point, and the press is forgotten in every case.
                default:
                    if (AppointmentsViewHelper.IsAppointmentDragging(controller))
                    {
                        controller!.Drop(point);
                    }

                    this.pressedInfo = null;
                    break;
            }
        }

        internal void RemoveTemplateViews()
        {
            // Each template view is detached before the list is cleared, so no child is left
            // without a matching info.
            foreach (var view in this.templateViews)
            {
                this.Remove(view);
            }

            this.templateViews.Clear();
        }

        internal void InvalidateViewMeasure() => this.InvalidateMeasure();

        /// <inheritdoc/>
        protected override List<SemanticsNode>? GetSemanticsNodesCore(double width, double height)
        {
            // Cell nodes from the callback come first. Appointment nodes take Ids that continue
            // from the list length, so with 42 cell nodes the first bar gets Id 42.
            var nodes = this.getCellSemanticsNodes(width, height) ?? new List<SemanticsNode>();
            foreach (var info in this.appointmentInfos)
            {
                // The spoken text is the subject followed by the start and end times in the
                // culture's general short date-time format.
                nodes.Add(new SemanticsNode { Id = nodes.Count, Bounds = info.AppointmentViewRect, Text = $"{info.Appointment.Subject}, {info.Appointment.StartTime:g} - {info.Appointment.EndTime:g}" });
            }

            return nodes;
        }

        /// <inheritdoc/>
        protected override Size ArrangeContent(Rect bounds)
        {
            // The layout depends only on size, so infos and template views are rebuilt only when
            // the arranged size differs from the last one.
            if (bounds.Size != this.viewSize)
            {
                this.viewSize = bounds.Size;
                this.UpdateAppointmentInfos();
            }

            // Each template view gets the rectangle of the info at the same index, because both
            // lists are filled in one pass.
            for (int index = 0; index < this.templateViews.Count; index++)
            {
                this.templateViews[index].Arrange(this.appointmentInfos[index].AppointmentViewRect);
            }

            return bounds.Size;
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            if (this.IsAppointmentIndicatorMode())
            {
                double cellWidth = dirtyRect.Width / 7;
                // The grid has seven columns and one row per full week. At least one row is used,
                // so a list shorter than seven dates does not divide by zero.
                double cellHeight = dirtyRect.Height / Math.Max(1, this.visibleDates.Count / 7);
                for (int index = 0; index < this.visibleDates.Count; index++)
                {
                    // Only dates whose cell is shown get dots, and at most the first three of
                    // their appointments, in list order.
                    var dayAppointments = this.appointments.Where(appointment => appointment.IsOnDate(this.visibleDates[index]) && this.IsCellShown(this.visibleDates[index])).Take(3).ToList();
                    for (int dot = 0; dot < dayAppointments.Count; dot++)
                    {
                        canvas.FillColor = dayAppointments[dot].Background.BrushToColorConverter();
                        // Each dot row is centred in the column and sits three quarters down the
                        // cell. With a 100-wide cell in the first column, the dots fall at x 42,
                        // 50 and 58, each with radius 3.
                        canvas.FillCircle((float)(((index % 7) + 0.5) * cellWidth) + ((dot - 1) * 8), (float)(((index / 7) + 0.75) * cellHeight), 3);
                    }
                }

                return;
            }

            // While template views exist, the loop runs over an empty list, so the templates alone
            // show the appointments and nothing is painted beneath them.
            foreach (var info in this.templateViews.Count == 0 ? this.appointmentInfos : new List<AppointmentViewInfo>())
            {
                canvas.FillColor = info.Appointment.Background.BrushToColorConverter();
                canvas.FillRectangle(info.AppointmentViewRect);
                canvas.FontColor = Colors.White;
                canvas.DrawString(info.Appointment.Subject, info.AppointmentViewRect, HorizontalAlignment.Left, VerticalAlignment.Center);
            }
        }

        private bool IsCellShown(DateTime date) => SchedulerViewHelper.IsMonthCellShown(this.schedulerViewInfo.MonthView, this.visibleDates, date);

        private List<Rect> GetRects(SchedulerAppointment appointment)
        {
            // Matches the same instance, or an appointment with the same source object and start
            // time, so an occurrence built elsewhere still finds its bars.
            return this.appointmentInfos.Where(info => info.Appointment == appointment || (info.Appointment.Source == appointment.Source && info.Appointment.StartTime == appointment.StartTime)).Select(info => info.AppointmentViewRect).ToList();
        }

        /// <summary>
        /// Places the appointments in the week rows: each takes, in every week it covers, the
        /// first free bar row across its days; bars that do not fit under the date are left out.
        /// </summary>
        private void UpdateAppointmentInfos()
        {
            // Template views are dropped first because they are made again below to match the new
            // infos.
            this.RemoveTemplateViews();
            this.appointmentInfos = new List<AppointmentViewInfo>();
            int weeks = this.visibleDates.Count / 7;
            // Bars are built only in appointment display mode, with at least one full week and a
            // laid-out width. Otherwise the list stays empty and nothing can be hit.
            if (this.schedulerViewInfo.MonthView.AppointmentDisplayMode != SchedulerMonthAppointmentDisplayMode.Appointment || weeks == 0 || this.viewSize.Width <= 0)
            {
                return;
            }

            double cellWidth = this.viewSize.Width / 7;
            double cellHeight = this.viewSize.Height / weeks;
            // Counts the bar rows under the date. With a 100-high cell and a 24 header, (100 - 24)
            // / 20 gives 3 rows; a header taller than the cell gives 0, so no bars are kept.
            int rowsPerCell = Math.Max(0, (int)((cellHeight - this.headerHeight) / AppointmentHeight));
            for (int week = 0; week < weeks; week++)
            {
                var weekDates = this.visibleDates.GetRange(week * 7, 7);
                // One seven-cell occupancy array per bar row, created as needed. Rows start fresh
                // each week, so an appointment may sit on a different row in each week it covers.
                var taken = new List<bool[]>();
                foreach (var appointment in this.appointments)
                {
                    // first and last are the shown days of this week that the appointment touches.
                    // The bar covers every column from first to last.
                    int first = weekDates.FindIndex(date => appointment.IsOnDate(date) && this.IsCellShown(date));
                    if (first < 0)
                    {
                        continue;
                    }

                    int last = weekDates.FindLastIndex(date => appointment.IsOnDate(date) && this.IsCellShown(date));
                    // Uses the lowest row whose cells from first to last are all free, so
                    // appointments earlier in the list get the upper rows.
                    int row = taken.FindIndex(cells => !cells.Skip(first).Take(last - first + 1).Any(cell => cell));
                    if (row < 0)
                    {
                        // No existing row has room, so a new row is opened below the others.
                        row = taken.Count;
                        taken.Add(new bool[7]);
                    }

                    // Cells are marked taken even when the row is past rowsPerCell, so later
                    // appointments cannot reuse those slots.
                    for (int day = first; day <= last; day++)
                    {
                        taken[row][day] = true;
                    }

                    // Rows past the cell's capacity get no info, so those appointments have no
                    // bar, rectangle or template view in this week.
                    if (row < rowsPerCell)
                    {
                        // In right-to-left layout the bar starts at the mirrored column of its
                        // last day. For days 1 to 3 that is column 6 - 3 = 3, so the bar covers
                        // columns 3 to 5.
                        int column = this.schedulerViewInfo.IsRTLLayout ? 6 - last : first;
                        // Each bar is two less than the row height, which leaves a gap between
                        // stacked bars.
                        var rect = new Rect(column * cellWidth, (week * cellHeight) + this.headerHeight + (row * AppointmentHeight), (last - first + 1) * cellWidth, AppointmentHeight - 2);
                        this.appointmentInfos.Add(new AppointmentViewInfo(appointment, rect, row));
                    }
                }
            }

            if (this.schedulerViewInfo.MonthView.AppointmentTemplate is DataTemplate template)
            {
                foreach (var info in this.appointmentInfos)
                {
                    // One view per info, bound to its appointment and added in the same order as
                    // appointmentInfos.
                    var view = (View)template.CreateContent();
                    view.BindingContext = info.Appointment;
                    this.templateViews.Add(view);
                    this.Add(view);
                }
            }
        }
    }
}
