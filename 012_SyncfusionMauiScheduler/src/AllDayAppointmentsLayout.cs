/*
 * Runs the all-day strip of a days view by stacking an appointments view, a selection view and a
 * hover view in one layout, routing pointer input to them and working out the strip's height. Each
 * pointer event first passes through HandleDragDropOperation, which feeds press, move and release
 * to the appointments view as a gesture. Only after that does the move branch update the hover
 * highlight. Taps and semantics clicks go through OnTapGestureAction: the appointments view
 * resolves the hit, then selection is set on the selection view. The strip height is cached in
 * allDayLayoutHeight and is rebuilt only after something resets it to zero. Measure and arrange
 * use the same one-unit left inset and the same virtualization rules.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Scheduler
{
    internal class AllDayAppointmentsLayout : SchedulerLayout, ITouchListener
    {
        /// <summary>
        /// Height of one all-day appointment row; GetMaxPosition() rows times this gives the full
        /// strip height, e.g. 3 rows give 60.
        /// </summary>
        const double AllDayAppointmentHeight = 20;
        AllDayAppointmentsView? appointmentsView;
        SelectionView? selectionView;
        SchedulerMouseHoverView? hoverView;
        /// <summary>
        /// Cached strip height; zero means not yet computed, so GetAllDayLayoutHeight rebuilds it
        /// on its next call.
        /// </summary>
        private double allDayLayoutHeight;
        ISchedulerViewInfo schedulerViewInfo;
        IDaysViewInteraction? dayViewInteraction;
        List<DateTime> visibleDates;
        List<SchedulerAppointment> visibleAppointments;
        List<DateTime> disabledDates;
        /// <summary>
        /// Vertical offset of the time-slot area, added in HandleDragDropOperation when a touch
        /// point below the strip is mapped into that area.
        /// </summary>
        private double scrollYPosition;
        double scrollXPosition;
        /// <summary>
        /// Time of the last press; touch moves are forwarded as a drag only once more than 500 ms
        /// have passed since it.
        /// </summary>
        DateTime? firstTouchTime;
        /// <summary>
        /// Horizontal offset used by CalculateArrangeRectPosition under virtualization;
        /// SetScrollOffset keeps it equal to scrollXPosition.
        /// </summary>
        private double scrollXOffset;
        private double viewPortWidth;

        /// <summary>
        /// Children are added as appointments, selection, then hover, so with equal ZIndex the
        /// later ones draw on top.
        /// </summary>
        internal AllDayAppointmentsLayout(List<SchedulerAppointment> visibleAppointments, List<DateTime> visibleDates, ISchedulerViewInfo schedulerViewInfo, double scrollYPosition, IDaysViewInteraction? dayViewInteraction, List<DateTime> disabledDates, Action<Syncfusion.Maui.Graphics.Internals.SemanticsNode, bool>? createAccessibilityInfo)
        {
            IgnoreSafeArea = true;
            this.schedulerViewInfo = schedulerViewInfo;
            this.dayViewInteraction = dayViewInteraction;
            allDayLayoutHeight = 0;
            this.visibleDates = visibleDates;
            this.disabledDates = disabledDates;
            this.visibleAppointments = visibleAppointments;
            appointmentsView = new AllDayAppointmentsView(visibleAppointments, visibleDates, schedulerViewInfo, dayViewInteraction, createAccessibilityInfo);
            Add(appointmentsView);

            selectionView = new SelectionView(schedulerViewInfo, visibleDates);
            Add(selectionView);

            // Input-transparent overlays let pointer events pass through to this layout's touch
            // listener instead of being taken by the overlay.
            selectionView.InputTransparent = true;

            hoverView = new SchedulerMouseHoverView(schedulerViewInfo, visibleDates, 0, false);
            hoverView.InputTransparent = true;
            Add(hoverView);
            // Registers this layout as its own listener, so OnTouch receives every pointer event
            // on the strip.
            this.AddTouchListener(this);
        }

        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            // Drag handling runs first, so press, move and release reach the appointments view
            // even when the hover logic below returns early.
            HandleDragDropOperation(e);

            if (e.Action == PointerActions.Moved)
            {
                // While an appointment drag is in progress, the hover highlight is left as it is.
                if (AppointmentsViewHelper.IsAppointmentDragging(schedulerViewInfo.DragAndDropController))
                {
                    return;
                }
                SchedulerResource? resource = null;
                // Only the desktop horizontal-resource layout resolves a resource from the
                // pointer's X position; elsewhere the resource id passed on stays null.
                if (SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerViewInfo))
                {
                    resource = ResourceViewHelper.GetSelectedHorizontalResourceView(schedulerViewInfo, e.TouchPoint.X, this.Width);
                }
                AppointmentViewInfo? touchedappointmentViewInfo = appointmentsView?.GetAppointmentViewInfo(e.TouchPoint);
                DateTime? touchedDate = SelectionHelper.GetDaysViewHoverDate(e.TouchPoint, visibleDates, schedulerViewInfo, this.Width);
                // Row-position threshold: 4 in a single-day view without horizontal resources,
                // otherwise 3. An appointment at position count - 1 or beyond (e.g. position 2
                // when count is 3) is treated as the cell while the strip is collapsed.
                var count = (!SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerViewInfo)
                    && SchedulerViewHelper.IsSingleNumberOfDay(schedulerViewInfo.View,
                    schedulerViewInfo.DaysView.NumberOfVisibleDays)) ? 4 : 3;

                if (touchedappointmentViewInfo != null && hoverView != null)
                {
                    // In the collapsed strip, hovering an appointment in that last row or beyond
                    // highlights the whole cell instead of the appointment's rect.
                    if (touchedappointmentViewInfo.Position >= count - 1 && !appointmentsView!.IsExpaned())
                    {
                        UpdateAlldayCellHighLight(touchedDate, resource?.Id);
                    }
                    else
                    {
                        // Raising the hover view to the top index draws the appointment outline
                        // above the appointments view; UpdateAlldayCellHighLight sets it back to 0
                        // for cell hover.
                        hoverView.ZIndex = Children.Count - 1;
                        var highlightRect = new List<Rect>() { touchedappointmentViewInfo.AppointmentViewRect };
                        hoverView.UpdateMouseHover(null, highlightRect, false, null, null, false, 0);
                    }
                }
                else
                {
                    if (hoverView != null)
                    {
                        // With no date under the pointer, or a date that is disabled or outside
                        // the minimum and maximum, the hover is cleared instead of drawn.
                        if (touchedDate == null || !SelectionHelper.CanSelectTimeSlot(touchedDate.Value,
                            disabledDates, schedulerViewInfo.MinimumDateTime, schedulerViewInfo.MaximumDateTime,
                            schedulerViewInfo.View, schedulerViewInfo.DaysView))
                        {
                            hoverView?.UpdateMouseHover(null, null, false, null, null, false, 0);
                        }
                        else
                        {
                            UpdateAlldayCellHighLight(touchedDate, resource?.Id);
                        }
                    }
                }
            }
            else if (e.Action == PointerActions.Exited)
            {
                // Leaving the strip clears any hover highlight.
                hoverView?.UpdateMouseHover(null, null, false, null, null, false, 0);
            }
        }

        /// <summary>
        /// A semantics click is handled as a selecting tap with tap count 0.
        /// </summary>
        internal void OnSlotSemanticsNodeClick(Point position, bool isSemanticsClick)
        {
            OnTapGestureAction(position, true, 0, isSemanticsClick);
        }

        /// <summary>
        /// All three children get the same date list, so hit-testing, selection and hover drawing
        /// agree on the columns.
        /// </summary>
        internal void UpdateVisibleDatesChange(List<DateTime> newvisibleDates)
        {
            visibleDates = newvisibleDates;
            appointmentsView!.UpdateVisibleDates(newvisibleDates);
            selectionView!.UpdateVisibleDates(newvisibleDates);
            hoverView?.UpdateVisibleDates(newvisibleDates);
        }

        /// <summary>
        /// The list is replaced only when it is a different instance and not both empty; it is read
        /// only by this layout's CanSelectTimeSlot checks.
        /// </summary>
        internal void UpdateDisabledDatesChange(List<DateTime> newdisabledDates)
        {
            if (disabledDates == newdisabledDates || (this.disabledDates.Count == 0 && newdisabledDates.Count == 0))
                return;
            disabledDates = newdisabledDates;
        }

        internal void UpdateVisibleAppointments(List<SchedulerAppointment> visibleappointments)
        {
            // Resetting the cached height makes the next GetAllDayLayoutHeight reflect the new row
            // count; selection is cleared because its rects belong to the old layout.
            allDayLayoutHeight = 0;
            selectionView!.ClearAppointmentSelection();
            visibleAppointments = visibleappointments;
            appointmentsView!.UpdateVisibleAppointments(visibleappointments);
        }

        internal void UpdateIsExpanded()
        {
            appointmentsView!.UpdateIsExpaned();
        }

        internal void SetScrollOffset(double value, double x)
        {
            // Skipped when both offsets are unchanged; otherwise scrollXOffset takes the same
            // value as x.
            if (scrollYPosition == value && scrollXPosition == x)
                return;
            scrollYPosition = value;
            scrollXPosition = x;
            scrollXOffset = x;
        }

        internal void OnTapGestureAction(Point position, bool isSelect, int count, bool isSemanticsClick, SchedulerResource? resource = null)
        {
            bool dragStart = false;
            // The hover date is taken from the tap point before the appointments view handles the
            // tap. The dragStart it reports decides whether UpdateAppointmentSelection raises the
            // interaction event.
            DateTime? hoverDate = SelectionHelper.GetDaysViewHoverDate(position, visibleDates, schedulerViewInfo, this.Width);
            appointmentsView!.OnTapGestureAction(position, isSelect, count, isSemanticsClick, out dragStart, resource);
            UpdateAppointmentSelection(isSelect, count, dragStart, hoverDate, resource);
        }

        internal bool IsExpaned()
        {
            return appointmentsView!.IsExpaned();
        }

        internal bool IsExpandable()
        {
            return appointmentsView!.IsExpandable();
        }

        internal void InvalidateAllDayAppointmentsDraw()
        {
            // InvalidateDraw only requests a new measure, so the appointments drawable is
            // invalidated separately to repaint.
            InvalidateDraw();
            appointmentsView!.InvalidateDrawable();
        }

        internal void InvalidateDraw()
        {
            InvalidateMeasure();
        }

        internal void ClearAppointmentSelection()
        {
            selectionView!.UpdateSelection(null, null, null, false, false);
        }

        internal double GetAllDayLayoutHeight(double viewHeaderHeight)
        {
            // Example with 5 rows (100): in a multi-day view the collapsed height is 60, so 60 is
            // returned unless expanded. In a single-day view, 100 exceeds 60, so the collapsed
            // height becomes 80, or the header height if larger. With 2 rows (40) and a 50-high
            // header in single-day, the height is raised to 50.
            if (allDayLayoutHeight == 0)
            {
                double allDayAppointmentHeight = appointmentsView!.GetMaxPosition() * AllDayAppointmentHeight;
                if (!SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerViewInfo) &&
                    SchedulerViewHelper.IsSingleNumberOfDay(schedulerViewInfo.View, schedulerViewInfo.DaysView.NumberOfVisibleDays))
                {
                    if (allDayAppointmentHeight < viewHeaderHeight)
                    {
                        allDayAppointmentHeight = viewHeaderHeight;
                    }
                }
                double collapsedAllDayAppointmentHeight = GetCollapsedAllDayLayoutHeight(allDayAppointmentHeight);
                // The collapsed height is used only when the content is taller than it and the
                // strip is not expanded.
                allDayLayoutHeight = (allDayAppointmentHeight > collapsedAllDayAppointmentHeight && !IsExpaned()) ? collapsedAllDayAppointmentHeight : allDayAppointmentHeight;
            }

            return allDayLayoutHeight;
        }

        internal void UpdateViewHeaderHeight()
        {
            // Zeroing the cache forces GetAllDayLayoutHeight to recompute against the new header
            // height.
            allDayLayoutHeight = 0;
        }

        internal void EnableAppointmentDragging()
        {
            appointmentsView?.EnableAppointmentDragging();
        }

        /// <summary>
        /// Interpolates the height for an expand or collapse step, where value is the progress
        /// fraction. Expanding from 60 toward a full 100 at value 0.5 gives 80. Collapsing from 100
        /// in a multi-day view (collapsed 60) at 0.5 gives 80. Selection is cleared because rects
        /// shift as the height changes.
        /// </summary>
        internal void UpdateAllDayLayoutHeight(double value, bool isVisible)
        {
            double initialHeight = allDayLayoutHeight;
            if (isVisible)
            {
                double allDayAppointmentHeight = appointmentsView!.GetMaxPosition() * AllDayAppointmentHeight;
                allDayLayoutHeight = initialHeight + ((allDayAppointmentHeight - initialHeight) * value);
            }
            else
            {
                double collapsedHeight = GetCollapsedAllDayLayoutHeight(allDayLayoutHeight);
                allDayLayoutHeight = initialHeight - ((initialHeight - collapsedHeight) * value);
            }
            ClearAppointmentSelection();
        }

        internal void RemoveHandlers()
        {
            // Template handlers are removed before the view is detached; platform handlers are
            // disconnected only when a platform view exists.
            if (appointmentsView != null)
            {
                appointmentsView.RemoveAppointmentTemplateHandlers();
                appointmentsView.RemoveMoreTemplateHandlers();

                this.Remove(appointmentsView);

                if (((VisualElement)appointmentsView).Handler != null && ((VisualElement)appointmentsView).Handler!.PlatformView != null)
                {
                    ((VisualElement)appointmentsView).Handler!.DisconnectHandler();
                }
            }

            if (selectionView != null)
            {
                this.Remove(selectionView);
                if (((VisualElement)selectionView).Handler != null && ((VisualElement)selectionView).Handler!.PlatformView != null)
                {
                    ((VisualElement)selectionView).Handler!.DisconnectHandler();
                }
            }

            if (hoverView != null)
            {
                this.Remove(hoverView);
                if (hoverView?.Handler != null && ((VisualElement)hoverView).Handler!.PlatformView != null)
                {
                    ((VisualElement)hoverView).Handler!.DisconnectHandler();
                }
                // Only the hover reference is nulled here; the appointments and selection fields
                // keep their instances.
                hoverView = null;
            }
        }

        /// <summary>
        /// Selects a given appointment when the appointments view can locate it, returning false
        /// otherwise. An explicit SelectedAppointmentBackground wins over a colour derived from the
        /// appointment's background. The interaction event is raised with isSelect false and count
        /// 0 before the selection is drawn.
        /// </summary>
        internal bool UpdateAppointmentSelection(SchedulerAppointment appointment, SchedulerResource? resource = null)
        {
            if (appointmentsView!.CanSelectAppointment(appointment, out var selectionRectList))
            {
                var selectionBrush = SchedulerViewHelper.BrushToColorConverter(schedulerViewInfo.SelectedAppointmentBackground);
                schedulerViewInfo.TriggerSchedulerInteractionEvent(false, 0, null, SchedulerElement.Appointment, new List<object> { appointment }, resource: resource);
                selectionView!.UpdateSelection(null, selectionRectList, schedulerViewInfo.SelectedAppointmentBackground != null ? selectionBrush : SelectionHelper.GetAppointmentSelectionColor(appointment.Background), false, false);
                return true;
            }
            return false;
        }

        internal void UpdateTotalDayViewWidth(double viewPortWidth)
        {
            // Only the appointments and selection views take the total day width; the hover view
            // is not given it.
            appointmentsView?.UpdateTotalDayViewWidth(viewPortWidth);
            selectionView?.UpdateTotalDayViewWidth(viewPortWidth);
        }

        internal override Size LayoutArrangeChildren(Rect bounds)
        {
            // The selection view is arranged across the full bounds from leftInset when
            // virtualizing with a cell-selection template; every other child goes into the rect
            // computed here.
            CalculateArrangeRectPosition(bounds, out var x, out var width, out var leftInset);
            foreach (var view in Children)
            {
                if (view == selectionView)
                {
                    if (schedulerViewInfo.IsVirtualizationNeeded && (schedulerViewInfo.CellSelectionView.Template != null))
                    {
                        selectionView!.UpdateDrawingOrder();
                        view.Arrange(new Rect(leftInset, 0, bounds.Width, bounds.Height));
                    }
                    else
                    {
                        selectionView!.UpdateDrawingOrder();
                        view.Arrange(new Rect(x, 0, width, bounds.Height));
                    }
                }
                else
                {
                    view.Arrange(new Rect(x, 0, width, bounds.Height));
                }
            }
            return bounds.Size;
        }

        internal void CalculateArrangeRectPosition(Rect bounds, out double x, out double width, out double leftInset)
        {
            // The one-unit inset applies only to a single-day view without horizontal resources
            // and with positive width.
            leftInset = (!SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerViewInfo)
                                   && SchedulerViewHelper.IsSingleNumberOfDay(schedulerViewInfo.View,
                                   schedulerViewInfo.DaysView.NumberOfVisibleDays)
                                   && (bounds.Width > 0)) ? 1 : 0;
            double boundsWidth = bounds.Width - leftInset;
            width = schedulerViewInfo.IsVirtualizationNeeded ? SchedulerViewHelper.GetViewPortWidth(viewPortWidth) : boundsWidth;
            // Under virtualization, the start is the scroll offset minus a third of the viewport
            // width, clamped at 0. E.g. offset 900 and width 600 give 700, plus the inset 1 in
            // left-to-right layout for x = 701; in right-to-left layout the inset is not added.
            // Without virtualization, x is the inset and width is the bounds width minus it, e.g.
            // 301 gives 300.
            var ScrollXPosition = schedulerViewInfo.IsVirtualizationNeeded ? (scrollXOffset - (width / 3) > 0 ? scrollXOffset - (width / 3) : 0) : 0;
            x = schedulerViewInfo.IsVirtualizationNeeded ? schedulerViewInfo.IsRTLLayout ? ScrollXPosition : ScrollXPosition + leftInset : leftInset;
        }

        internal override Size LayoutMeasure(double widthConstraint, double heightConstraint)
        {
            double totalWidthConstraint = widthConstraint;
            // The same one-unit inset as in arranging is taken off the width, and that reduced
            // width is what the layout reports.
            widthConstraint = widthConstraint - ((!SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerViewInfo)
                   && SchedulerViewHelper.IsSingleNumberOfDay(schedulerViewInfo.View,
                   schedulerViewInfo.DaysView.NumberOfVisibleDays)
                   && (widthConstraint > 0)) ? 1 : 0);
            // An infinite height constraint becomes 0, so children are always measured against a
            // finite height.
            heightConstraint = double.IsFinite(heightConstraint) ? heightConstraint : 0;
            double actualWidthConstraint = widthConstraint;
            if (SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerViewInfo))
            {
                // With horizontal resources and virtualization, children are measured at viewport
                // width, while the full day width goes to the appointments and selection views.
                if (schedulerViewInfo.IsVirtualizationNeeded)
                {
                    actualWidthConstraint = SchedulerViewHelper.GetViewPortWidth(viewPortWidth);
                    UpdateTotalDayViewWidth(widthConstraint);
                }
            }
            foreach (var view in Children)
            {
                if (view == selectionView)
                {
                    if (schedulerViewInfo.IsVirtualizationNeeded && (schedulerViewInfo.CellSelectionView.Template != null))
                    {
                        selectionView!.UpdateDrawingOrder();
                        view.Measure(widthConstraint, heightConstraint);
                    }
                    else
                    {
                        selectionView!.UpdateDrawingOrder();
                        view.Measure(actualWidthConstraint, heightConstraint);
                    }
                }
                else
                {
                    view.Measure(actualWidthConstraint, heightConstraint);
                }
            }
            return new Size(widthConstraint, heightConstraint);
        }

        protected override ILayoutManager CreateLayoutManager()
        {
            return new SchedulerLayoutManager(this);
        }

        /// <summary>
        /// ZIndex 0 keeps the cell highlight behind the appointments. Any appointment found for the
        /// date and resource is passed so the hover view can take it into account.
        /// </summary>
        void UpdateAlldayCellHighLight(DateTime? touchedDate, object? resourceId = null)
        {
            if (hoverView == null)
                return;
            hoverView.ZIndex = 0;
            AppointmentViewInfo? selectedAppointmentViewInfo = appointmentsView!.GetSelectedAppointmentViewInfo(false, touchedDate, resourceId);
            hoverView.UpdateMouseHover(touchedDate, null, true, selectedAppointmentViewInfo?.Appointment, resourceId, false, 0);
        }

        double GetCollapsedAllDayLayoutHeight(double allDayAppointmentHeight)
        {
            // The base collapsed height is 60, i.e. three 20-unit rows.
            double collapsedHeight = 60;
            if (!SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerViewInfo) &&
            SchedulerViewHelper.IsSingleNumberOfDay(schedulerViewInfo.View, schedulerViewInfo.DaysView.NumberOfVisibleDays))
            {
                // In a single-day view without horizontal resources, one extra row (80) is allowed
                // when content exceeds 60, and the result never drops below the view header
                // height.
                if (allDayAppointmentHeight > collapsedHeight)
                {
                    collapsedHeight += AllDayAppointmentHeight;
                }
                double viewHeaderHeight = SchedulerViewHelper.GetViewHeaderHeight(schedulerViewInfo.View, schedulerViewInfo.DaysView.ViewHeaderSettings.Height);
                if (collapsedHeight < viewHeaderHeight)
                {
                    collapsedHeight = viewHeaderHeight;
                }
            }
            return collapsedHeight;
        }

        /// <summary>
        /// When the tap hits no appointment, a selecting tap on a selectable date selects that
        /// cell; a disabled or out-of-range date leaves selection untouched. When an appointment is
        /// hit, its rect is drawn as the selection. Both selecting paths clear the time-slot
        /// selection in the main area, so only one selection shows.
        /// </summary>
        void UpdateAppointmentSelection(bool isSelect, int count, bool dragStart, DateTime? hoverDate, SchedulerResource? resource = null, int resourceIndex = -1)
        {
            var appointmentViewInfo = appointmentsView!.GetSelectedAppointmentViewInfo(dragStart, hoverDate, resource?.Id, resourceIndex);
            if (appointmentViewInfo == null || appointmentViewInfo.Appointment == null)
            {
                if (isSelect)
                {
                    if (hoverDate == null || !SelectionHelper.CanSelectTimeSlot(hoverDate.Value,
                        disabledDates, schedulerViewInfo.MinimumDateTime, schedulerViewInfo.MaximumDateTime,
                        schedulerViewInfo.View, schedulerViewInfo.DaysView))
                    {
                        return;
                    }
                    selectionView!.UpdateSelection(hoverDate, null, null, false, true);
                    dayViewInteraction!.ClearTimeSlotSelection();
                }
            }
            else
            {
                var selectionBrush = SchedulerViewHelper.BrushToColorConverter(schedulerViewInfo.SelectedAppointmentBackground);
                var selctionColor = schedulerViewInfo.SelectedAppointmentBackground == null
                    ? SelectionHelper.GetAppointmentSelectionColor(appointmentViewInfo.Appointment.Background)
                    : selectionBrush;
                // The interaction event here is raised only when the appointments view reported
                // dragStart.
                if (dragStart)
                {
                    schedulerViewInfo.TriggerSchedulerInteractionEvent(isSelect, count, hoverDate, SchedulerElement.Appointment, new List<object>() { appointmentViewInfo.Appointment }, resource: resource);
                }
                if (isSelect)
                {
                    selectionView!.UpdateSelection(hoverDate, new List<Rect>() { appointmentViewInfo.AppointmentViewRect }, selctionColor, dragStart, false);
                    dayViewInteraction!.ClearTimeSlotSelection();
                }
            }
        }

        void HandleDragDropOperation(PointerEventArgs args)
        {
            var allDayHeight = schedulerViewInfo.GetAllDayHeight(true);
            var x = args.TouchPoint.X;
            var y = args.TouchPoint.Y;
            var actualLocation = new Point(x, y);
            x = args.TouchPoint.X;
            // Points below the strip are mapped into time-slot coordinates: strip 80, y 120 and
            // scroll 300 give 340. Points inside the strip become negative, e.g. y 50 gives -30.
            y = args.TouchPoint.Y > allDayHeight ? args.TouchPoint.Y - allDayHeight + scrollYPosition : args.TouchPoint.Y - allDayHeight;
            var rLocation = new Point(x, y);
            if (args.Action == PointerActions.Pressed)
            {
                firstTouchTime = DateTime.Now;
                // The press always starts a gesture on the appointments view, using the unmapped
                // location.
                appointmentsView!.OnTouch(actualLocation, Point.Zero, GestureStatus.Started);
            }
            else if (args.Action == PointerActions.Moved)
            {
                double highResTapHoldMilliSeconds = 500;
                // Mouse moves are forwarded at once, while touch moves need a hold of more than
                // 500 ms since the press.
                if (args.PointerDeviceType == PointerDeviceType.Mouse)
                {
                    appointmentsView?.OnTouch(actualLocation, rLocation, GestureStatus.Running);
                }
                else if (args.PointerDeviceType == PointerDeviceType.Touch && firstTouchTime != null)
                {
                    var currentTime = DateTime.Now;
                    if (currentTime.Subtract(firstTouchTime.Value).TotalMilliseconds > highResTapHoldMilliSeconds)
                    {
                        appointmentsView?.OnTouch(actualLocation, rLocation, GestureStatus.Running);
                    }
                }
            }
            else if (args.Action == PointerActions.Released)
            {
                appointmentsView?.OnTouch(actualLocation, rLocation, GestureStatus.Completed);
            }
            else if (args.Action == PointerActions.Cancelled)
            {
                // A cancelled pointer completes the gesture the same way as a release, and also
                // clears the hover highlight.
                appointmentsView?.OnTouch(actualLocation, rLocation, GestureStatus.Completed);
                hoverView?.UpdateMouseHover(null, null, false, null, null, false, 0);
            }
        }
    }
}
