/*
 * Two overlay views that draw on top of a scheduler view layout rather than inside it.
 * SelectionView keeps the selected date, optional appointment rectangles with a colour, and an
 * all-day flag. Each change invalidates it, so OnDraw hands those values to SelectionHelper, and
 * it draws nothing when a cell selection template is set. SchedulerMouseHoverView keeps the
 * hovered date, the hovered rectangles and a header x position, and fills them with the hover
 * colour. Both hold their own list reference to the visible dates, so they must get new dates
 * through UpdateVisibleDates.
 */
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Draws the selected cell, or the frames of the selected appointments, over a view.
    /// </summary>
    internal class SelectionView : SfView
    {
        /// <summary>
        /// Supplies the view type, the settings and the template read when the view draws.
        /// </summary>
        private readonly ISchedulerViewInfo schedulerViewInfo;

        private List<DateTime> visibleDates;

        /// <summary>
        /// Rectangles of the selected appointments; null means no appointment is framed.
        /// </summary>
        private List<Rect>? appointmentRects;

        private Color? appointmentColor;

        /// <summary>
        /// When true, OnDraw draws only the all-day cell highlight and skips the normal cell
        /// selection.
        /// </summary>
        private bool isAllDaySelection;

        /// <summary>
        /// Width handed to the all-day highlight; it stays zero until UpdateTotalDayViewWidth is
        /// called.
        /// </summary>
        private float totalDayViewWidth;

        internal SelectionView(ISchedulerViewInfo schedulerViewInfo, List<DateTime> visibleDates, DateTime? selectedDate = null)
        {
            this.schedulerViewInfo = schedulerViewInfo;
            this.visibleDates = visibleDates;
            this.SelectedDate = selectedDate;
            // Sets the drawing order at once, so a template set before construction stops drawing
            // from the start.
            this.UpdateDrawingOrder();
        }

        /// <summary>Gets the date (or slot) whose cell is selected.</summary>
        internal DateTime? SelectedDate { get; private set; }

        internal void UpdateVisibleDates(List<DateTime> visibleDates)
        {
            this.visibleDates = visibleDates;
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Selects a cell, or frames appointments in a colour; an all-day selection is drawn as
        /// the all-day panel's cell.
        /// </summary>
        internal void UpdateSelection(DateTime? selectedDate, List<Rect>? appointmentRects = null, Color? color = null, bool useMouseSelection = false, bool isAllDaySelection = false)
        {
            this.SelectedDate = selectedDate;
            // Each call replaces all four values, so leaving out the rectangles clears any earlier
            // appointment frames.
            this.appointmentRects = appointmentRects;
            this.appointmentColor = color;
            this.isAllDaySelection = isAllDaySelection;
            this.InvalidateDrawable();
        }

        internal void ClearAppointmentSelection()
        {
            this.appointmentRects = null;
            // Keeps the selected date, unlike a call to UpdateSelection with nulls.
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Draws above the content unless a template view marks the selection instead.
        /// </summary>
        internal void UpdateDrawingOrder()
        {
            // The template is read here and not on each draw, so this must be called again
            // whenever the cell selection template changes.
            this.DrawingOrder = this.schedulerViewInfo.CellSelectionView.Template == null ? DrawingOrder.AboveContent : DrawingOrder.NoDraw;
        }

        internal void UpdateTotalDayViewWidth(double width)
        {
            this.totalDayViewWidth = (float)width;
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            if (this.isAllDaySelection)
            {
                SelectionHelper.DrawAlldayCellHighlight(canvas, dirtyRect, this.SelectedDate, this.schedulerViewInfo, this.visibleDates, true, null!, this.totalDayViewWidth);
                return;
            }

            // Timeline month cells cover whole days, so they use one interval per day. Other views
            // take the count that SchedulerViewHelper derives from the timeline view settings.
            int interval = this.schedulerViewInfo.View == SchedulerView.TimelineMonth ? 1 : SchedulerViewHelper.GetIntervalsPerDay(this.schedulerViewInfo.TimelineView);
            // When no colour is set, appointment frames are drawn in a transparent colour.
            SelectionHelper.DrawSelectionView(canvas, dirtyRect, this.SelectedDate, this.appointmentColor ?? Colors.Transparent, this.appointmentRects, this.visibleDates, this.schedulerViewInfo, interval, true, true);
        }
    }

    /// <summary>
    /// Draws the tint under the mouse: over an appointment, a cell or a view header.
    /// </summary>
    internal class SchedulerMouseHoverView : SfView
    {
        private readonly ISchedulerViewInfo schedulerViewInfo;

        private List<DateTime> visibleDates;

        private DateTime? hoverDate;

        private List<Rect>? hoverRects;

        private bool isAllDayHover;

        /// <summary>
        /// A negative value means no view header is hovered, so a call to UpdateViewHeaderHover
        /// with a negative x hides the header tint.
        /// </summary>
        private int viewHeaderHoverX = -1;

        internal SchedulerMouseHoverView(ISchedulerViewInfo schedulerViewInfo, List<DateTime> visibleDates, double yPosition = 0, bool isMonthView = true)
        {
            this.schedulerViewInfo = schedulerViewInfo;
            this.visibleDates = visibleDates;
            this.DrawingOrder = DrawingOrder.AboveContent;
        }

        internal void UpdateVisibleDates(List<DateTime> visibleDates)
        {
            this.visibleDates = visibleDates;
            // New dates clear any hover, because the old date and rectangles point at positions of
            // the former dates.
            this.UpdateMouseHover(null, null);
        }

        /// <summary>
        /// Tints a cell of a date, or the rectangles of an appointment; nulls clear the tint.
        /// </summary>
        internal void UpdateMouseHover(DateTime? hoverDate, List<Rect>? hoverRects, bool isAllDay = false, SchedulerAppointment? appointment = null, object? resourceId = null, bool isTimeSlot = false, double yPosition = 0)
        {
            // Replaces the hover state. Passing nulls with the default flag clears the rectangle
            // and all-day tints on the next draw.
            this.hoverDate = hoverDate;
            this.hoverRects = hoverRects;
            this.isAllDayHover = isAllDay;
            this.InvalidateDrawable();
        }

        internal void UpdateViewHeaderHover(int x)
        {
            this.viewHeaderHoverX = x;
            this.InvalidateDrawable();
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            // A scheduler hover colour, when given, takes priority over the default from
            // SelectionHelper.
            Color color = this.schedulerViewInfo.SchedulerHoverColor ?? SelectionHelper.GetMouseHoverColor();
            canvas.FillColor = color;
            // A null list draws no rectangles.
            foreach (var rect in this.hoverRects ?? new List<Rect>())
            {
                canvas.FillRectangle(rect);
            }

            if (this.isAllDayHover)
            {
                SelectionHelper.DrawAlldayCellHighlight(canvas, dirtyRect, this.hoverDate, this.schedulerViewInfo, this.visibleDates, false);
            }

            if (this.viewHeaderHoverX >= 0)
            {
                // Splits the width into seven columns and snaps x to the start of its column.
                // Example: with a width of 700 and x of 250, columns are 100 wide and the tint
                // starts at 200. The tint's height comes from the month view header height
                // setting.
                float width = dirtyRect.Width / 7;
                canvas.FillRectangle((int)(this.viewHeaderHoverX / width) * width, 0, width, SchedulerViewHelper.GetViewHeaderHeight(this.schedulerViewInfo.View, this.schedulerViewInfo.MonthView.ViewHeaderSettings.Height));
            }
        }
    }
}
