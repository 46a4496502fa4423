/*
 * Lays out and paints the month grid. GetCellRect alone maps a date index to its rectangle,
 * allowing for the week-number strip, the day-name band and right-to-left mirroring; drawing,
 * arranging and semantics all go through it. When a cell template is set, one view is made per
 * shown date and OnDraw paints nothing while those views exist. When a view header template is
 * set, seven header views replace the painted day names. A change of dates rebuilds both sets of
 * views, while hover, selection, disabled dates and the today timer only ask for a redraw.
 */
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The cells of the month view with their day-name header and week numbers: drawn, or made
    /// from the month's cell and view header templates.
    /// </summary>
    internal class MonthView : SfView
    {
        private readonly ISchedulerViewInfo schedulerViewInfo;

        private readonly Action<SemanticsNode> onSemanticsNodeClick;

        /// <summary>
        /// Holds views for shown dates only, in date order. View 0 belongs to the date at
        /// GetFirstCellIndex, so every index here is offset to reach visibleDates.
        /// </summary>
        private readonly List<View> cellViews = new List<View>();

        /// <summary>
        /// Holds at most seven views, one per column, bound to the first week's dates.
        /// </summary>
        private readonly List<View> viewHeaderViews = new List<View>();

        private List<DateTime> visibleDates;

        /// <summary>
        /// Dates whose day number is not painted.
        /// </summary>
        private List<DateTime> disabledDates;

        /// <summary>
        /// The hovered date and the selected date both get the hover color over their cell. Only
        /// exact DateTime equality matches, so a time part keeps a date from being highlighted.
        /// </summary>
        private DateTime? hoveredDate;

        private DateTime? selectedDate;

        internal MonthView(ISchedulerViewInfo schedulerViewInfo, List<DateTime> visibleDates, List<DateTime> disabledDates, float maximumHeaderWidth, bool isRelativeResize, Action<SemanticsNode> onSemanticsNodeClick)
        {
            this.schedulerViewInfo = schedulerViewInfo;
            this.visibleDates = visibleDates;
            this.disabledDates = disabledDates;
            this.onSemanticsNodeClick = onSemanticsNodeClick;
            this.DrawingOrder = DrawingOrder.BelowContent;
            // Cell views are made before header views, and both need visibleDates to be set first.
            this.CreateMonthCells();
            this.CreateHorizontalViewHeaderTemplate();
        }

        internal void UpdateVisibleDatesChange(List<DateTime> visibleDates, bool isRelativeResize)
        {
            this.visibleDates = visibleDates;
            // Old views are removed before new ones are made. CreateHorizontalViewHeaderTemplate
            // returns early while any header views remain, and CreateMonthCells would otherwise
            // add a second set.
            this.RemoveMonthCellsHandler();
            this.CreateMonthCells();
            this.RemoveViewHeadercellsHandler();
            this.CreateHorizontalViewHeaderTemplate();
            this.InvalidateDrawable();
        }

        internal void UpdateDisabledDatesChange(List<DateTime> disabledDates)
        {
            this.disabledDates = disabledDates;
            this.InvalidateDrawable();
        }

        internal void UpdateHoveredDate(DateTime? date)
        {
            this.hoveredDate = date;
            this.InvalidateDrawable();
        }

        internal void UpdateSelectedDate(DateTime date)
        {
            this.selectedDate = date;
            this.InvalidateDrawable();
        }

        internal void UpdateTodayTimer() => this.InvalidateDrawable();

        internal void InvalidateLayoutMeasure() => this.InvalidateMeasure();

        internal void InvalidateViewMeasure() => this.InvalidateMeasure();

        /// <summary>
        /// Gives the cell templates the appointments their dates now have.
        /// </summary>
        internal void UpdateAppointmentChange()
        {
            for (int index = 0; index < this.cellViews.Count; index++)
            {
                // Only the bindings are replaced, not the views. View i shows the date at
                // GetFirstCellIndex() + i, so with two leading dates not shown, view 0 shows
                // visibleDates[2].
                this.cellViews[index].BindingContext = this.GetCellDetails(this.visibleDates[this.GetFirstCellIndex() + index]);
            }
        }

        internal void RemoveMonthCellsHandler()
        {
            foreach (var view in this.cellViews)
            {
                this.Remove(view);
            }

            this.cellViews.Clear();
        }

        internal void RemoveViewHeadercellsHandler()
        {
            foreach (var view in this.viewHeaderViews)
            {
                this.Remove(view);
            }

            this.viewHeaderViews.Clear();
        }

        /// <summary>
        /// Makes a view for each day-name header from the view header template, bound to the
        /// column's first date.
        /// </summary>
        internal void CreateHorizontalViewHeaderTemplate()
        {
            // Does nothing without a template, or when header views already exist, so repeated
            // calls never add a second set.
            if (this.schedulerViewInfo.MonthView.ViewHeaderTemplate is not DataTemplate template || this.viewHeaderViews.Count > 0)
            {
                return;
            }

            // Only the first week is used, so each view is bound to the date that heads its
            // column.
            foreach (var date in this.visibleDates.Take(7))
            {
                var view = (View)template.CreateContent();
                view.BindingContext = date;
                this.viewHeaderViews.Add(view);
                this.Add(view);
            }
        }

        /// <inheritdoc/>
        protected override List<SemanticsNode>? GetSemanticsNodesCore(double width, double height)
        {
            // One node per visible date, hidden days included. Ids equal the date index, and the
            // text is the long date in the current culture.
            var nodes = new List<SemanticsNode>();
            for (int index = 0; index < this.visibleDates.Count; index++)
            {
                nodes.Add(new SemanticsNode { Id = index, Bounds = this.GetCellRect(index, width, height), Text = this.visibleDates[index].ToString("D") });
            }

            return nodes;
        }

        /// <inheritdoc/>
        protected override Size ArrangeContent(Rect bounds)
        {
            for (int index = 0; index < this.cellViews.Count; index++)
            {
                // Each cell view is placed in the grid slot of its date, not of its own index, so
                // hidden leading days leave their slots empty.
                this.cellViews[index].Arrange(this.GetCellRect(this.GetFirstCellIndex() + index, bounds.Width, bounds.Height));
            }

            for (int index = 0; index < this.viewHeaderViews.Count; index++)
            {
                Rect cell = this.GetCellRect(index, bounds.Width, bounds.Height);
                // Header views reuse the first row's column positions, but sit in the band from
                // the top down to the header height.
                this.viewHeaderViews[index].Arrange(new Rect(cell.X, 0, cell.Width, this.GetViewHeaderHeight()));
            }

            return bounds.Size;
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            double headerHeight = this.GetViewHeaderHeight();
            canvas.FontColor = this.schedulerViewInfo.MonthView.CellStyle.TextStyle.TextColor;
            // The whole loop, day names included, is skipped while cell template views exist,
            // because those views show the cells.
            for (int index = 0; index < this.visibleDates.Count && this.cellViews.Count == 0; index++)
            {
                Rect cell = this.GetCellRect(index, dirtyRect.Width, dirtyRect.Height);
                DateTime date = this.visibleDates[index];
                // Day names are painted along the first week only, and only when there is a header
                // band and no header template.
                if (index < 7 && headerHeight > 0 && this.viewHeaderViews.Count == 0)
                {
                    canvas.DrawString(date.ToString(this.schedulerViewInfo.MonthView.ViewHeaderSettings.DayFormat), (float)cell.X, 0, (float)cell.Width, (float)headerHeight, HorizontalAlignment.Center, VerticalAlignment.Center);
                }

                // Disabled dates and cells that are not shown get no day number, but they can
                // still be highlighted below.
                if (!this.disabledDates.Contains(date) && this.IsCellShown(date))
                {
                    // The day number uses the scheduler's calendar type and is drawn in a 20-high
                    // band at the top of the cell.
                    canvas.DrawString(SchedulerDateTimeHelper.Format(date, "%d", this.schedulerViewInfo.CalendarType), (float)cell.X, (float)cell.Y, (float)cell.Width, 20, HorizontalAlignment.Center, VerticalAlignment.Top);
                }

                // The highlight is filled after the text, so it is painted over it.
                if (date == this.hoveredDate || date == this.selectedDate)
                {
                    canvas.FillColor = SelectionHelper.GetMouseHoverColor();
                    canvas.FillRectangle(cell);
                }
            }
        }

        private void CreateMonthCells()
        {
            if (this.schedulerViewInfo.MonthView.CellTemplate is not DataTemplate template)
            {
                return;
            }

            // Dates that IsCellShown rejects get no view, which is why cell views are offset from
            // visibleDates.
            foreach (var date in this.visibleDates.Where(this.IsCellShown))
            {
                var view = (View)template.CreateContent();
                view.BindingContext = this.GetCellDetails(date);
                this.cellViews.Add(view);
                this.Add(view);
            }
        }

        /// <summary>
        /// Gives the index of the first date that has a cell view; the dates shown follow each other.
        /// </summary>
        private int GetFirstCellIndex() => this.visibleDates.FindIndex(this.IsCellShown);

        private bool IsCellShown(DateTime date) => SchedulerViewHelper.IsMonthCellShown(this.schedulerViewInfo.MonthView, this.visibleDates, date);

        private SchedulerMonthCellDetails GetCellDetails(DateTime date)
        {
            // The details carry the date and every visible appointment on it, taken from the
            // scheduler's visible list.
            return new SchedulerMonthCellDetails(date, this.schedulerViewInfo.VisibleAppointments.Where(appointment => appointment.IsOnDate(date)).Cast<object>().ToList());
        }

        private double GetViewHeaderHeight()
        {
            var monthView = this.schedulerViewInfo.MonthView;
            // Vertical navigation has no day-name band, so the header height is 0 and the cells
            // start at the top.
            return monthView.NavigationDirection == SchedulerMonthNavigationDirection.Vertical ? 0 : SchedulerViewHelper.GetViewHeaderHeight(SchedulerView.Month, monthView.ViewHeaderSettings.Height);
        }

        /// <summary>
        /// Gives the rectangle of the cell at an index, right to left when the layout is.
        /// </summary>
        private Rect GetCellRect(int index, double width, double height)
        {
            // The week-number strip is taken off the width before the seven columns are divided.
            double weekNumberWidth = SchedulerViewHelper.GetMonthWeekNumberWidth(this.schedulerViewInfo.ShowWeekNumber);
            double headerHeight = this.GetViewHeaderHeight();
            double cellWidth = (width - weekNumberWidth) / 7;
            // The row count comes from the month view's visible week count, not from the length of
            // the date list.
            double cellHeight = (height - headerHeight) / this.schedulerViewInfo.MonthView.GetNumberOfVisibleWeeks();
            // If the strip is 30 wide and the width is 730, cells are 100 wide. Index 8 is then
            // column 1 at x 130 left to right, or column 5 at x 500 right to left, where the strip
            // sits on the right and startX is 0.
            int column = this.schedulerViewInfo.IsRTLLayout ? 6 - (index % 7) : index % 7;
            double startX = this.schedulerViewInfo.IsRTLLayout ? 0 : weekNumberWidth;
            return new Rect(startX + (column * cellWidth), headerHeight + ((index / 7) * cellHeight), cellWidth, cellHeight);
        }
    }
}
