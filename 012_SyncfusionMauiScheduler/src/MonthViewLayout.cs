using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Scheduler
{
    internal class MonthViewLayout : SchedulerLayout, INotifySchedulerLayout, ISchedulerView, ITapGestureListener, IGestureListener, IDoubleTapGestureListener, ILongPressGestureListener, INotifyMonthLayout, ITouchListener
    {
        /// <summary>
        /// The month view.
        /// </summary>
        private MonthView monthView;

        /// <summary>
        /// The selection view.
        /// </summary>
        private SelectionView selectionView;

        /// <summary>
        /// The mouse hover view.
        /// </summary>
        private SchedulerMouseHoverView? hoverView;

        /// <summary>
        /// The month appointments view.
        /// </summary>
        private MonthAppointmentsView? appointmentsView;

        /// <summary>
        /// Disabled dates.
        /// </summary>
        private List<DateTime> disabledDates;

        /// <summary>
        /// The first touch time.
        /// </summary>
        private DateTime? firstTouchTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonthViewLayout" /> class.
        /// </summary>
        internal MonthViewLayout(ISchedulerViewInfo viewInfo, List<DateTime> visibleDates, List<DateTime> disabledDates, DateTime? selectedDate, bool isRelativeResize)
        {
            IgnoreSafeArea = true;
            this.SchedulerViewInfo = viewInfo;
            this.VisibleDates = visibleDates;
            this.disabledDates = disabledDates;
            var numericFontsize = 8d; // Reserving the width for numeric value.
            var fontSize =
            this.SchedulerViewInfo.MonthView.CellStyle.TextStyle.FontSize == -1
                ? SchedulerViewHelper.GetDefaultMonthDayFontSize()
                : this.SchedulerViewInfo.MonthView.CellStyle.TextStyle.FontSize;
            var maximumHeaderWidth = SchedulerViewHelper.GetTodayCircleRadius(
                DateTime.Now.Day.ToString(), numericFontsize, (float)fontSize, SchedulerViewInfo.TodayTextStyle.FontAttributes, SchedulerViewInfo.TodayTextStyle.FontFamily);
            this.monthView = new MonthView(this.SchedulerViewInfo, visibleDates, disabledDates, maximumHeaderWidth, isRelativeResize, this.OnSemanticsNodeClick);
            this.Add(this.monthView);
            this.appointmentsView = new MonthAppointmentsView(this.SchedulerViewInfo, visibleDates, maximumHeaderWidth, this.OnAppointmentSemanticsClick, this.monthView.GetSemanticsNodes);
            this.Add(this.appointmentsView);
            selectedDate = selectedDate != null && SelectionHelper.CanSelectMonthCell(selectedDate.Value, visibleDates, disabledDates, this.SchedulerViewInfo.MinimumDateTime, this.SchedulerViewInfo.MaximumDateTime, this.SchedulerViewInfo.MonthView) ? selectedDate : null;
            this.selectionView = new SelectionView(this.SchedulerViewInfo, visibleDates, selectedDate); // The cell selection appears on the previous page on swipe using cell template applied
            this.Add(this.selectionView);
            this.selectionView.InputTransparent = true;
            this.hoverView = new SchedulerMouseHoverView(this.SchedulerViewInfo, visibleDates);
            this.Add(this.hoverView);
            this.hoverView.InputTransparent = true;
            hoverView.ZIndex = Children.Count;
            this.AddTouchListener(this);
            this.AddGestureListener(this);
            if (selectedDate != null && (this.SchedulerViewInfo.CellSelectionView.Background != null || this.SchedulerViewInfo.CellSelectionView.Template != null))
            {
                this.UpdateSelectionViewsZIndex(null);
            }
        }

        /// <summary>
        /// Gets or sets the visible dates of the scheduler layout.
        /// </summary>
        public List<DateTime> VisibleDates { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ISchedulerViewInfo"/>.
        /// </summary>
        public ISchedulerViewInfo SchedulerViewInfo { get; set; }

        /// <summary>
        /// Gets a value indicating whether the touch is handled.
        /// </summary>
        bool ITouchListener.IsTouchHandled
        {
            get
            {
                return AppointmentsViewHelper.IsAppointmentDragging(this.SchedulerViewInfo.DragAndDropController);
            }
        }

        /// <inheritdoc/>
        void ISchedulerView.UpdateDisabledDatesChange(List<DateTime> disabledDates)
        {
            if (this.disabledDates == disabledDates || (this.disabledDates.Count == 0 && disabledDates.Count == 0))
            {
                return;
            }

            this.disabledDates = disabledDates;
            this.monthView.UpdateDisabledDatesChange(disabledDates);
            this.InvalidateSemantics();
        }

        /// <inheritdoc/>
        void INotifySchedulerLayout.UpdateLayoutInteraction(bool isBusy)
        {
#pragma warning disable SA1008
            IsEnabled = !isBusy;
#pragma warning restore SA1008
        }

        /// <inheritdoc/>
        void ISchedulerView.UpdateVisibleDatesChange(List<DateTime> visibleDates, bool isRelativeResize)
        {
            if (this.VisibleDates == visibleDates)
            {
                return;
            }

            this.VisibleDates = visibleDates;
            this.selectionView.UpdateVisibleDates(this.VisibleDates);
            this.hoverView?.UpdateVisibleDates(this.VisibleDates);
            this.monthView.UpdateVisibleDatesChange(this.VisibleDates, isRelativeResize);
            this.InvalidateSemantics();
        }

        /// <summary>
        /// Updates the selection.
        /// </summary>
        public bool UpdateSelection(DateTime? selectedDate, SchedulerAppointment? appointment = null, SchedulerResource? resource = null)
        {
            // Cell selection
            if (appointment == null)
            {
                if (selectedDate != null && (!SelectionHelper.CanSelectMonthCell(selectedDate.Value, this.VisibleDates, this.disabledDates, this.SchedulerViewInfo.MinimumDateTime, this.SchedulerViewInfo.MaximumDateTime, this.SchedulerViewInfo.MonthView)))
                {
                    selectedDate = null;
                }

                this.selectionView.UpdateSelection(selectedDate, useMouseSelection: false);
                this.UpdateSelectionViewsZIndex(null);
            }
            else // Appointment selection
            {
                if (this.appointmentsView!.CanSelectAppointment(appointment, out var selectedAppointmentViewRects))
                {
                    var appointmentSelectionBrush = SchedulerViewHelper.BrushToColorConverter(this.SchedulerViewInfo.SelectedAppointmentBackground);
                    this.SchedulerViewInfo.TriggerSchedulerInteractionEvent(false, 0, null, SchedulerElement.Appointment, new List<object>() { appointment }, false);
                    this.selectionView.UpdateSelection(null, selectedAppointmentViewRects, this.SchedulerViewInfo.SelectedAppointmentBackground != null ? appointmentSelectionBrush : SelectionHelper.GetAppointmentSelectionColor(appointment.Background), false);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Vertical schedule layout remove handlers for timeline related instances.
        /// </summary>
        void INotifySchedulerLayout.RemoveHandler()
        {
            if (this.monthView != null)
            {
                // ObjectDisposedException is thrown for VisualElementRenderer when closing the sample
                this.monthView.RemoveMonthCellsHandler();
                this.monthView.RemoveViewHeadercellsHandler();
                this.Remove(this.monthView);
#if ANDROID || IOS || MACCATALYST
                if (this.monthView.Handler != null && this.monthView.Handler.PlatformView != null)
                {
                    this.monthView.Handler.DisconnectHandler();
                }
#endif
            }

            if (this.selectionView != null)
            {
                this.Remove(this.selectionView);
#if ANDROID || IOS || MACCATALYST
                if (this.selectionView.Handler != null && this.selectionView.Handler.PlatformView != null)
                {
                    this.selectionView.Handler.DisconnectHandler();
                }
#endif
            }

            if (this.hoverView != null)
            {
                this.Remove(this.hoverView);
#if ANDROID || IOS || MACCATALYST
                if (this.hoverView.Handler != null && this.hoverView.Handler.PlatformView != null)
                {
                    this.hoverView.Handler.DisconnectHandler();
                }
#endif
                this.hoverView = null;
            }

            if (this.appointmentsView != null)
            {
                this.appointmentsView.RemoveTemplateViews();
                this.Remove(this.appointmentsView);
#if ANDROID || IOS || MACCATALYST
                if (this.appointmentsView.Handler != null && this.appointmentsView.Handler.PlatformView != null)
                {
                    this.appointmentsView.Handler?.DisconnectHandler();
                }
#endif
            }
        }

        /// <summary>
        /// Handles tap gesture.
        /// </summary>
        /// <param name="e">The <see cref="TapEventArgs" /> instance containing the event data.</param>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            this.OnInteractionEvent(e.TapPoint, true, e.TapCount);
        }

        /// <summary>
        /// Handles double tap gesture.
        /// </summary>
        /// <param name="e">The <see cref="TapEventArgs" /> instance containing the event data.</param>
        void IDoubleTapGestureListener.OnDoubleTap(TapEventArgs e)
        {
            this.OnInteractionEvent(e.TapPoint, true, e.TapCount);
        }

        /// <summary>
        /// Handles the long press gesture and forward to respective methods.
        /// </summary>
        /// <param name="e">The <see cref="LongPressEventArgs" /> instance containing the event data.</param>
        void ILongPressGestureListener.OnLongPress(LongPressEventArgs e)
        {
            if (!SchedulerViewHelper.IsLongPressInBeganState(this))
            {
                return;
            }

            this.OnInteractionEvent(e.TouchPoint, false);

            // Long Press callback is not triggered when home clicked in IOS
            this.appointmentsView?.EnableAppointmentDragging();
        }

        /// <summary>
        /// Update the mouse hover on mouse moved.
        /// </summary>
        /// <param name="e">The <see cref="PointerEventArgs"/>.</param>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            double viewHeaderHeight = SchedulerViewInfo.MonthView.NavigationDirection == SchedulerMonthNavigationDirection.Vertical ? 0 : SchedulerViewHelper.GetViewHeaderHeight(SchedulerViewInfo.View, SchedulerViewInfo.MonthView.ViewHeaderSettings.Height);
            float monthWeekNumberWidth = SchedulerViewHelper.GetMonthWeekNumberWidth(SchedulerViewInfo.ShowWeekNumber);

            this.HandleDragDropOperation(e, monthWeekNumberWidth, viewHeaderHeight);
            bool isAppointmentDragging = AppointmentsViewHelper.IsAppointmentDragging(this.SchedulerViewInfo.DragAndDropController);

            if (isAppointmentDragging)
            {
                this.hoverView?.UpdateMouseHover(null, null);
                return;
            }

            if (e.Action == PointerActions.Moved)
            {
                if (e.TouchPoint.Y > viewHeaderHeight
                    && (SchedulerViewInfo.IsRTLLayout ? e.TouchPoint.X < Width - monthWeekNumberWidth : e.TouchPoint.X > monthWeekNumberWidth))
                {
                    if (SchedulerViewInfo.CanHighlightView())
                    {
                        this.hoverView?.UpdateViewHeaderHover(-1);
                    }

                    DateTime? selectedDate = SelectionHelper.GetMonthViewSelectedDate(new Point(SchedulerViewInfo.IsRTLLayout ? Width - e.TouchPoint.X : e.TouchPoint.X, e.TouchPoint.Y - viewHeaderHeight), this.SchedulerViewInfo.MonthView, false, this.VisibleDates, this.Width, this.Height - viewHeaderHeight);
                    var selectedAppointmentViewRects = this.appointmentsView!.GetSelectedAppointmentViewRect(new Point(e.TouchPoint.X - (SchedulerViewInfo.IsRTLLayout ? 0 : monthWeekNumberWidth), e.TouchPoint.Y - viewHeaderHeight), out SchedulerAppointment? appointment);
                    if (selectedAppointmentViewRects == null && (selectedDate == null || !SelectionHelper.CanSelectMonthCell(selectedDate.Value, this.VisibleDates, this.disabledDates, this.SchedulerViewInfo.MinimumDateTime, this.SchedulerViewInfo.MaximumDateTime, this.SchedulerViewInfo.MonthView)))
                    {
                        this.hoverView?.UpdateMouseHover(null, null);
                    }
                    else
                    {
                        if (this.SchedulerViewInfo.CellSelectionView.Background != null || this.SchedulerViewInfo.CellSelectionView.Template != null)
                        {
                            this.UpdateSelectionViewsZIndex(appointment, isHoverView: true);
                        }

                        this.monthView.UpdateHoveredDate(selectedAppointmentViewRects == null ? selectedDate : null);
                        this.hoverView?.UpdateMouseHover(selectedDate, selectedAppointmentViewRects, appointment: appointment);
                    }
                }
                else if (this.SchedulerViewInfo.CanHighlightView() && viewHeaderHeight > 0 && e.TouchPoint.Y < viewHeaderHeight)
                {
                    this.hoverView?.UpdateMouseHover(null, null);
                    if (SchedulerViewInfo.MonthView.ViewHeaderTemplate != null)
                    {
                        return;
                    }

                    this.hoverView?.UpdateViewHeaderHover((int)(SchedulerViewInfo.IsRTLLayout ? e.TouchPoint.X : e.TouchPoint.X - monthWeekNumberWidth));
                }
                else
                {
                    this.hoverView?.UpdateMouseHover(null, null);
                    this.monthView.UpdateHoveredDate(null);
                }
            }
            else if (e.Action == PointerActions.Exited)
            {
                this.hoverView?.UpdateMouseHover(null, null);
                this.monthView.UpdateHoveredDate(null);
                if (this.SchedulerViewInfo.CanHighlightView())
                {
                    this.hoverView?.UpdateViewHeaderHover(-1);
                }
            }
        }

        void INotifySchedulerLayout.OnKeyDown(KeyEventArgs e, DateTime date, bool isAppointment, SchedulerResource resource)
        {
            if (!isAppointment)
            {
                this.UpdateSelectionOnKeyNavigation(e, date);
            }
            else
            {
                this.ValidateDateOnKeyNavigation(e, date, date);
            }
        }

        bool INotifyMonthLayout.IsAppointmentIndicatorMode()
        {
            return this.appointmentsView!.IsAppointmentIndicatorMode();
        }

        void INotifySchedulerLayout.UpdateTodayTimer()
        {
            this.monthView.UpdateTodayTimer();
        }

        /// <summary>
        /// Update visible appointments.
        /// </summary>
        void INotifySchedulerLayout.UpdateVisibleAppointments(List<SchedulerAppointment>? events, bool isUpdateOnly)
        {
            this.selectionView.ClearAppointmentSelection();
            this.appointmentsView!.UpdateVisibleAppointments(events, this.VisibleDates);
        }

        void INotifySchedulerLayout.UpdateViewHeader(bool isTemplateChanged)
        {
            if (isTemplateChanged)
            {
                this.InvalidateMeasure();
                this.monthView.InvalidateLayoutMeasure();
            }
            else if (SchedulerViewHelper.GetViewHeaderHeight(SchedulerViewInfo.View, SchedulerViewInfo.MonthView.ViewHeaderSettings.Height) > 0)
            {
                this.monthView.InvalidateDrawable();
            }
        }

        void INotifySchedulerLayout.InvalidateAppointmentsDraw()
        {
            this.appointmentsView!.InvalidateViewMeasure();
        }

        void INotifySchedulerLayout.InvalidateLayout()
        {
            this.InvalidateMeasure();
        }

        void INotifySchedulerLayout.InvalidateDrawView(string propertyName)
        {
            // Simulate the changes in the selecetOn property and check whether the Cell selection will update accordingly
            if (propertyName == nameof(SchedulerViewInfo.MinimumDateTime))
            {
                this.monthView.InvalidateViewMeasure();
            }
            else
            {
                this.monthView.InvalidateDrawable();
            }

            this.selectionView.UpdateSelection(null, useMouseSelection: false);
        }

        void INotifySchedulerLayout.UpdateTodayStyleChange()
        {
            if (this.VisibleDates.Contains(DateTime.Now.Date))
            {
                this.monthView.InvalidateDrawable();
            }
        }

        void INotifyMonthLayout.UpdateAppointmentChange()
        {
            if (this.SchedulerViewInfo.MonthView.CellTemplate != null)
            {
                this.monthView.UpdateAppointmentChange();
            }
        }

        void INotifyMonthLayout.RemoveHorizontalViewHeaderTemplate()
        {
            this.monthView.RemoveViewHeadercellsHandler();
        }

        void INotifyMonthLayout.RemoveMonthCellTemplate()
        {
            this.monthView.RemoveMonthCellsHandler();
        }

        void INotifyMonthLayout.AddHorizontalViewHeaderTemplate()
        {
            this.monthView.CreateHorizontalViewHeaderTemplate();
        }

        void INotifyMonthLayout.OnAppointmentIndicatorCountChanged()
        {
            this.appointmentsView!.InvalidateDrawable();
        }

        (DateTime Date, SchedulerResource Resource) INotifySchedulerLayout.GetPositionToDateTime(Rect viewRect, Point p, Point logicalPoint)
        {
            int totalColumns = 7;
            double monthWeekNumberWidth = SchedulerViewHelper.GetMonthWeekNumberWidth(this.SchedulerViewInfo.ShowWeekNumber);
            double monthCellWidth = this.monthView.Width - monthWeekNumberWidth;
            double cellWidth = monthCellWidth / totalColumns;
            int numberOfVisibleWeeks = SchedulerViewHelper.GetNumberOfVisibleWeeks(this.SchedulerViewInfo.MonthView);
            double cellHeight = appointmentsView!.Height / numberOfVisibleWeeks;
            int column = (int)(logicalPoint.X / cellWidth);
            column = SchedulerViewInfo.IsRTLLayout ? totalColumns - 1 - column : column;
            int row = (int)(logicalPoint.Y / cellHeight);
            row = Math.Clamp(row, 0, numberOfVisibleWeeks - 1);
            column = Math.Clamp(column, 0, totalColumns - 1);
            DateTime date = SchedulerViewInfo.VisibleDates[(column) + (row * totalColumns)];
            return (date, null!);
        }

        /// <summary>
        /// Gets the scrolling position during auto scrolling.
        /// </summary>
        AutoScrollPosition INotifySchedulerLayout.GetAutoScrollPosition(AppointmentViewInfo appointmentViewInfo, Point dragMoveViewPoint, Point logicalPoint)
        {
            if (appointmentViewInfo == null || SchedulerViewInfo == null || logicalPoint == Point.Zero)
            {
                return AutoScrollPosition.None;
            }

            bool isRTL = SchedulerViewInfo.IsRTLLayout;
            var appointmentRect = appointmentViewInfo.AppointmentViewRect;
            float monthWeekNumberWidth = SchedulerViewHelper.GetMonthWeekNumberWidth(SchedulerViewInfo.ShowWeekNumber);
            double monthCellWidth = this.monthView.Width - monthWeekNumberWidth;
            double x = logicalPoint.X;
            double leftOffsetX = x - (dragMoveViewPoint.X - appointmentRect.Left);
            double rightOffsetX = x + (appointmentRect.Right - dragMoveViewPoint.X);

            var edgeThreshold = 10d;
            if (leftOffsetX <= -edgeThreshold)
            {
                return AutoScrollPosition.LeftSwipe;
            }
            else if (rightOffsetX >= monthCellWidth + edgeThreshold)
            {
                return AutoScrollPosition.RightSwipe;
            }
            else if (logicalPoint.X > monthCellWidth || logicalPoint.X < 0)
            {
                return AutoScrollPosition.None;
            }

            return AutoScrollPosition.None;
        }

        void INotifySchedulerLayout.UpdateScrollOnDrag(AutoScrollPosition scrollPosition)
        {
            if (scrollPosition == AutoScrollPosition.None)
            {
                return;
            }

            var viewInfo = SchedulerViewInfo;
            var isNavigationAllowed = viewInfo.DragDropSettings.AllowNavigation;
            if (!isNavigationAllowed)
            {
                return;
            }

            if (scrollPosition == AutoScrollPosition.LeftSwipe)
            {
                viewInfo.Backward();
            }
            else if (scrollPosition == AutoScrollPosition.RightSwipe)
            {
                viewInfo.Forward();
            }
        }

        /// <summary>
        /// Remove appointment views which is added in current view.
        /// </summary>
        internal void RemoveAppointmentViewsInView()
        {
            this.selectionView.ClearAppointmentSelection();
            if (this.SchedulerViewInfo.MonthView.AppointmentTemplate == null)
            {
                this.appointmentsView!.InvalidateDrawable();
            }
            else
            {
                this.appointmentsView!.RemoveTemplateViews();
                this.appointmentsView!.InvalidateViewMeasure();
            }
        }

        /// <summary>
        /// The method to arrange child views of the month layout.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <returns>Returns the size of layout.</returns>
        internal override Size LayoutArrangeChildren(Rect bounds)
        {
            float weekNumberWidth = SchedulerViewHelper.GetMonthWeekNumberWidth(SchedulerViewInfo.ShowWeekNumber);
            double startX = SchedulerViewInfo.IsRTLLayout ? 0 : weekNumberWidth;
            double viewHeaderHeight = SchedulerViewInfo.MonthView.NavigationDirection == SchedulerMonthNavigationDirection.Vertical ? 0 : SchedulerViewHelper.GetViewHeaderHeight(SchedulerViewInfo.View, SchedulerViewInfo.MonthView.ViewHeaderSettings.Height);

            foreach (var child in Children)
            {
                if (child == monthView)
                {
                    child.Arrange(new Rect(0, 0, bounds.Width, bounds.Height));
                }
                else if (child == this.hoverView)
                {
                    child.Arrange(new Rect(startX, 0, bounds.Width - weekNumberWidth, bounds.Height));
                }
                else
                {
                    child.Arrange(new Rect(startX, viewHeaderHeight, bounds.Width - weekNumberWidth, bounds.Height - viewHeaderHeight));
                }
            }

            return bounds.Size;
        }

        /// <summary>
        /// The method to measure child views of the month layout.
        /// </summary>
        /// <param name="widthConstraint">The width constraint.</param>
        /// <param name="heightConstraint">The height constraint.</param>
        /// <returns>Returns the size of layout.</returns>
        internal override Size LayoutMeasure(double widthConstraint, double heightConstraint)
        {
            double width = double.IsFinite(widthConstraint) ? widthConstraint : 0;
            double height = double.IsFinite(heightConstraint) ? heightConstraint : 0;

            float weekNumberWidth = SchedulerViewHelper.GetMonthWeekNumberWidth(SchedulerViewInfo.ShowWeekNumber);
            double viewHeaderHeight = SchedulerViewInfo.MonthView.NavigationDirection == SchedulerMonthNavigationDirection.Vertical ? 0 : SchedulerViewHelper.GetViewHeaderHeight(SchedulerViewInfo.View, SchedulerViewInfo.MonthView.ViewHeaderSettings.Height);

            double childWidth = width - weekNumberWidth;
            double childHeight = height - viewHeaderHeight;

            foreach (var child in Children)
            {
                if (child == monthView)
                {
                    child.Measure(width, height);
                }
                else if (child == this.hoverView)
                {
                    child.Measure(childWidth, childHeight);
                }
                else
                {
                    child.Measure(childWidth, childHeight);
                }
            }

            return new Size(width, height);
        }

        protected override ILayoutManager CreateLayoutManager()
        {
            return new SchedulerLayoutManager(this);
        }

        /// <summary>
        /// Invalidate semantics.
        /// </summary>
        private void InvalidateSemantics()
        {
            this.appointmentsView?.InvalidateSemantics();
        }

        /// <summary>
        /// On switch to timeline view semantics click.
        /// </summary>
        /// <param name="node">The node.</param>
        private void OnSemanticsNodeClick(SemanticsNode node)
        {
            Point touchPoint = new Point(node.Bounds.Left + 1, node.Bounds.Top + 1);
            this.OnInteractionEvent(touchPoint, true, 1, true);
        }

        /// <summary>
        /// Appointment view semantics click.
        /// </summary>
        /// <param name="node">The node.</param>
        private void OnAppointmentSemanticsClick(SemanticsNode node)
        {
            var selectedAppointmentViewRect = this.appointmentsView!.GetSelectedAppointmentViewRect(new Point(node.Bounds.Left, node.Bounds.Top), out SchedulerAppointment? appointment);
            Color appointmentSelectionBrush = SchedulerViewHelper.BrushToColorConverter(this.SchedulerViewInfo.SelectedAppointmentBackground);
            if (appointment != null && selectedAppointmentViewRect != null && selectedAppointmentViewRect.Count > 0)
            {
                this.SchedulerViewInfo.TriggerSchedulerInteractionEvent(true, 1, null, SchedulerElement.Appointment, new List<object>() { appointment }, false);
                this.selectionView.UpdateSelection(null, selectedAppointmentViewRect, this.SchedulerViewInfo.SelectedAppointmentBackground != null ? appointmentSelectionBrush : SelectionHelper.GetAppointmentSelectionColor(appointment.Background), false);
            }
        }

        /// <summary>
        /// On interaction event.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="isTapEvent">Is Tap Event.</param>
        /// <param name="tapCount">Tap Count</param>
        /// <param name="isRTL">Specifies the semantics node.</param>
        private void OnInteractionEvent(Point point, bool isTapEvent, int tapCount = 1, bool isRTL = false)
        {
            var viewHeaderHeight = SchedulerViewInfo.MonthView.NavigationDirection == SchedulerMonthNavigationDirection.Vertical ? 0 : SchedulerViewHelper.GetViewHeaderHeight(SchedulerViewInfo.View, SchedulerViewInfo.MonthView.ViewHeaderSettings.Height);
            float monthWeekNumberWidth = SchedulerViewHelper.GetMonthWeekNumberWidth(SchedulerViewInfo.ShowWeekNumber);
            double monthCellWidth = Width - monthWeekNumberWidth;
            bool isRTLView = SchedulerViewInfo.IsRTLLayout;
            double monthX = isRTLView ? monthCellWidth - point.X : isRTL ? point.X : point.X - monthWeekNumberWidth;
            double monthY = isRTL ? point.Y : point.Y - viewHeaderHeight;
            if (monthX < 0)
            {
                if (monthY > 0 && SchedulerViewInfo.ShowWeekNumber)
                {
                    var weekStartDate = SchedulerDateTimeHelper.GetWeekStartDate(this.VisibleDates);
                    int weeksCount = SchedulerViewHelper.GetNumberOfVisibleWeeks(SchedulerViewInfo.MonthView);
                    int rowIndex = (int)(monthY / ((Height - viewHeaderHeight) / weeksCount));
                    int weekNumber = SchedulerViewHelper.GetWeekNumber(this.SchedulerViewInfo.CalendarType, weekStartDate.AddDays(rowIndex * 7), this.SchedulerViewInfo.FirstDayOfWeek);
                    var date = SelectionHelper.GetMonthViewSelectedDate(new Point(0, monthY), this.SchedulerViewInfo.MonthView, true, this.VisibleDates, monthCellWidth, this.Height - viewHeaderHeight);
                    this.SchedulerViewInfo.TriggerSchedulerInteractionEvent(isTapEvent, tapCount, date, SchedulerElement.WeekNumber, null, false, null, false, weekNumber);
                }
            }
            else if (monthY < 0)
            {
                DateTime? date = SelectionHelper.GetMonthViewSelectedDate(new Point(monthX, 0), this.SchedulerViewInfo.MonthView, true, this.VisibleDates, monthCellWidth, this.Height - viewHeaderHeight);
                this.SchedulerViewInfo.TriggerSchedulerInteractionEvent(isTapEvent, tapCount, date, SchedulerElement.ViewHeader, null, false);
            }
            else
            {
                SchedulerAppointment? appointment;
                var selectedAppointmentViewRect = this.appointmentsView!.GetSelectedAppointmentViewRect(new Point(point.X - (isRTLView ? 0 : monthWeekNumberWidth), monthY), out appointment);

                if (this.SchedulerViewInfo.CellSelectionView.Background != null || this.SchedulerViewInfo.CellSelectionView.Template != null)
                {
                    this.UpdateSelectionViewsZIndex(appointment);
                }

                if (appointment != null && selectedAppointmentViewRect != null && selectedAppointmentViewRect.Count > 0)
                {
                    DateTime? selectedDate = SelectionHelper.GetMonthViewSelectedDate(new Point(monthX, monthY), this.SchedulerViewInfo.MonthView, false, this.VisibleDates, monthCellWidth, this.Height - viewHeaderHeight);
                    Color appointmentSelectionBrush = SchedulerViewHelper.BrushToColorConverter(this.SchedulerViewInfo.SelectedAppointmentBackground);
                    this.SchedulerViewInfo.TriggerSchedulerInteractionEvent(isTapEvent, tapCount, selectedDate, SchedulerElement.Appointment, new List<object>() { appointment }, false);
                    if (isTapEvent)
                    {
                        this.selectionView.UpdateSelection(null, selectedAppointmentViewRect, this.SchedulerViewInfo.SelectedAppointmentBackground != null ? appointmentSelectionBrush : SelectionHelper.GetAppointmentSelectionColor(appointment.Background), false);
                    }
                }
                else
                {
                    DateTime? selectedDate = SelectionHelper.GetMonthViewSelectedDate(new Point(monthX, monthY), this.SchedulerViewInfo.MonthView, false, this.VisibleDates, monthCellWidth, this.Height - viewHeaderHeight);
                    if (selectedDate == null || !SelectionHelper.CanSelectMonthCell(selectedDate.Value, this.VisibleDates, this.disabledDates, this.SchedulerViewInfo.MinimumDateTime, this.SchedulerViewInfo.MaximumDateTime, this.SchedulerViewInfo.MonthView))
                    {
                        return;
                    }

                    var appointments = this.appointmentsView!.GetSelectedCellAppointments(selectedDate.Value);
                    this.UpdateSelectedDate(isTapEvent, tapCount, selectedDate, SchedulerElement.SchedulerCell, appointments);
                    if (isTapEvent)
                    {
                        this.monthView.UpdateSelectedDate(selectedDate.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the selected date.
        /// </summary>
        /// <param name="isTap">Is tap/double tap interaction.</param>
        /// <param name="tapCount">Tap Count</param>
        /// <param name="date">The date.</param>
        /// <param name="element">The element.</param>
        /// <param name="appointments">The appointments.</param>
        private void UpdateSelectedDate(bool isTap, int tapCount, DateTime? date, SchedulerElement element, List<object>? appointments)
        {
            // Trigger scheduler interaction event before updating the selection rect.
            this.SchedulerViewInfo.TriggerSchedulerInteractionEvent(isTap, tapCount, date, element, appointments, false);
            if (isTap)
            {
                this.UpdateSelection(date);
            }
        }

        /// <summary>
        /// Update the selection on key navigation based on key.
        /// </summary>
        /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        /// <param name="date">The selected date.</param>
        /// <param name="resource">The selected resource.</param>
        private void UpdateSelectionOnKeyNavigation(KeyEventArgs e, DateTime date, SchedulerResource? resource = null)
        {
            var newDate = KeyNavigationHelper.GetMonthKeyNavigationDate(this.SchedulerViewInfo, e, date);
            this.ValidateDateOnKeyNavigation(e, date, newDate);
        }

        private void ValidateDateOnKeyNavigation(KeyEventArgs e, DateTime viewDate, DateTime? newDate)
        {
            if (newDate == null)
            {
                return;
            }

            // If the selected date not in visible dates then we need to navigate the view.
            // If the selected month date non-month days are enabled the last week row is extended 1 week 
            // So we need to check visble dates initially to validate wrong date selection.
            // If the hover date is the last date of previous month then we cannot identify
            // the date is not in visible date
            if (!this.VisibleDates.Contains(newDate.Value.Date) || (this.SchedulerViewInfo.MonthView.NumberOfVisibleWeeks == 6 && (viewDate.Month != newDate.Value.Month && this.VisibleDates[15].Month != newDate.Value.Month)))
            {
                ((ISchedulerKeyListener)this.SchedulerViewInfo).SwipeOnKeyNavigation(e, newDate.Value, null);
            }
            else if (!SelectionHelper.CanSelectMonthCell(newDate.Value.Date, this.VisibleDates, this.disabledDates, this.SchedulerViewInfo.MinimumDateTime, this.SchedulerViewInfo.MaximumDateTime, this.SchedulerViewInfo.MonthView))
            {
                if (this.disabledDates.Contains(newDate.Value.Date))
                {
                    this.UpdateSelectionOnKeyNavigation(e, newDate.Value, null);
                }
                
                return;
            }
            else
            {
                // validate appointments
                var appointments = this.appointmentsView!.GetSelectedCellAppointments(newDate.Value);

                // Trigger scheduler interaction event before updating the selection rect.
                this.SchedulerViewInfo.TriggerSchedulerInteractionEvent(false, 0, newDate.Value, SchedulerElement.SchedulerCell, appointments, false, null, true);
                this.UpdateSelection(newDate.Value);
            }
        }

        /// <summary>
        /// Handle drag and drop opertions.
        /// </summary>
        /// <param name="e">The <see cref="PointerEventArgs"/> instance containing the event data.</param>
        /// <param name="monthWeekNumberWidth">Month week number width.</param>
        /// <param name="monthViewStartY">Month view start Y.</param>
        private void HandleDragDropOperation(PointerEventArgs e, float monthWeekNumberWidth, double monthViewStartY)
        {
            var viewInfo = this.SchedulerViewInfo;
            if (viewInfo.MonthView.AppointmentDisplayMode != SchedulerMonthAppointmentDisplayMode.Appointment)
            {
                return;
            }

            bool isRTLView = viewInfo.IsRTLLayout;
            double monthX = e.TouchPoint.X - (isRTLView ? 0 : monthWeekNumberWidth);
            double monthY = e.TouchPoint.Y - monthViewStartY;
            var monthPoint = new Point(monthX, monthY);
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.firstTouchTime = DateTime.Now;
                    this.appointmentsView?.OnTouch(monthPoint, GestureStatus.Started);
                    break;

                case PointerActions.Moved:
                    int scrollThreshold = 500; /* On scrolling the scheduler results invalid action opertaions*/
                    if (e.PointerDeviceType == PointerDeviceType.Mouse)
                    {
                        this.appointmentsView?.OnTouch(monthPoint, GestureStatus.Running);
                    }
                    else if (e.PointerDeviceType == PointerDeviceType.Touch && this.firstTouchTime != null && DateTime.Now.Subtract(this.firstTouchTime.Value).TotalMilliseconds > scrollThreshold)
                    {
                        this.appointmentsView?.OnTouch(monthPoint, GestureStatus.Running);
                    }

                    break;

                case PointerActions.Released:
                    this.appointmentsView?.OnTouch(monthPoint, GestureStatus.Completed);
                    this.hoverView?.UpdateMouseHover(null, null);
                    break;
            }
        }

        /// <summary>
        /// Update view selection ZIndex.
        /// </summary>
        /// <param name="appointment">Selected Appointment.</param>
        /// <param name="isHoverView">Update hover view ZIndex.</param>
        private void UpdateSelectionViewsZIndex(SchedulerAppointment? appointment, bool isHoverView = false)
        {
            if (appointment != null)
            {
                if (isHoverView)
                {
                    if (hoverView != null)
                    {
                        hoverView.ZIndex = Children.Count;
                    }
                }
                else
                {
                    this.selectionView.ZIndex = Children.Count - 1;
                }
            }
            else
            {
                if (isHoverView)
                {
                    if (hoverView != null)
                    {
                        hoverView.ZIndex = -1;
                    }
                }
                else
                {
                    this.selectionView.ZIndex = -1;
                }
            }
        }
    }
}
