using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// What the scheduler's views read from the scheduler, and the interactions they report to it.
    /// </summary>
    internal interface ISchedulerViewInfo
    {
        SchedulerView View { get; }

        SchedulerMonthView MonthView { get; }

        SchedulerDaysView DaysView { get; }

        SchedulerTimelineView TimelineView { get; }

        SchedulerAgendaView AgendaView { get; }

        SchedulerResourceView? ResourceView { get; }

        List<SchedulerResource>? SchedulerResources { get; }

        /// <summary>Gets the height of each resource row of a timeline view, by resource id.</summary>
        Dictionary<object, double>? ResourceHeightInfo { get; }

        List<DateTime> VisibleDates { get; }

        List<SchedulerAppointment> VisibleAppointments { get; }

        DateTime? SelectedDate { get; }

        DateTime MinimumDateTime { get; }

        DateTime MaximumDateTime { get; }

        DayOfWeek FirstDayOfWeek { get; }

        CalendarType CalendarType { get; }

        bool ShowWeekNumber { get; }

        bool IsRTLLayout { get; }

        bool IsVirtualizationNeeded { get; }

        SchedulerTextStyle TodayTextStyle { get; }

        SchedulerCellSelectionView CellSelectionView { get; }

        Brush SelectedCellBackground { get; }

        Brush? SelectedAppointmentBackground { get; }

        Color? SchedulerHoverColor { get; }

        SchedulerBorderStyle AppointmentBorderStyle { get; }

        SchedulerDragDropSettings DragDropSettings { get; }

        DragAndDropController? DragAndDropController { get; }

        /// <summary>
        /// Reports an interaction: a tap or double tap (<paramref name="isTapped"/>), a long press
        /// (not tapped, a tap count above 0), or a selection made by code or keys (count 0).
        /// </summary>
        void TriggerSchedulerInteractionEvent(bool isTapped, int tapCount, DateTime? date, SchedulerElement element, List<object>? appointments, bool isHeaderInteraction = false, SchedulerResource? resource = null, bool isKeyNavigation = false, int weekNumber = -1);

        bool CanHighlightView();

        double GetAllDayHeight(bool excludeViewHeader);

        void Backward();

        void Forward();
    }

    /// <summary>
    /// A view layout that the scheduler keeps up to date.
    /// </summary>
    internal interface INotifySchedulerLayout
    {
        void UpdateVisibleAppointments(List<SchedulerAppointment>? events, bool isUpdateOnly);

        void RemoveHandler();

        void UpdateLayoutInteraction(bool isBusy)
        {
            if (this is VisualElement view)
            {
                view.IsEnabled = !isBusy;
            }
        }

        void InvalidateLayout()
        {
        }

        void OnKeyDown(KeyEventArgs e, DateTime date, bool isAppointment, SchedulerResource resource)
        {
        }

        void UpdateTodayTimer()
        {
        }

        void UpdateViewHeader(bool isTemplateChanged)
        {
        }

        void InvalidateAppointmentsDraw()
        {
        }

        void InvalidateDrawView(string propertyName)
        {
        }

        void UpdateTodayStyleChange()
        {
        }

        (DateTime Date, SchedulerResource Resource) GetPositionToDateTime(Rect viewRect, Point p, Point logicalPoint);

        AutoScrollPosition GetAutoScrollPosition(AppointmentViewInfo appointmentViewInfo, Point dragMoveViewPoint, Point logicalPoint) => AutoScrollPosition.None;

        void UpdateScrollOnDrag(AutoScrollPosition scrollPosition)
        {
        }
    }

    /// <summary>
    /// A view layout whose dates move with navigation.
    /// </summary>
    internal interface ISchedulerView
    {
        void UpdateVisibleDatesChange(List<DateTime> visibleDates, bool isRelativeResize);

        void UpdateDisabledDatesChange(List<DateTime> disabledDates);
    }

    /// <summary>
    /// What the month layout is told about its templates and indicators.
    /// </summary>
    internal interface INotifyMonthLayout
    {
        bool IsAppointmentIndicatorMode();

        void UpdateAppointmentChange();

        void RemoveHorizontalViewHeaderTemplate();

        void RemoveMonthCellTemplate();

        void AddHorizontalViewHeaderTemplate();

        void OnAppointmentIndicatorCountChanged();
    }

    /// <summary>
    /// The busy indicator that covers the views while appointments load.
    /// </summary>
    internal interface IAppointmentViewInfo
    {
        void StartBusyIndicator();

        void StopBusyIndicator();
    }

    /// <summary>
    /// Moves the view on when key navigation leaves the visible dates.
    /// </summary>
    internal interface ISchedulerKeyListener
    {
        void SwipeOnKeyNavigation(KeyEventArgs e, DateTime date, SchedulerResource? resource);
    }

    /// <summary>
    /// What the all-day panel asks of the days view it sits in.
    /// </summary>
    internal interface IDaysViewInteraction
    {
        void ClearTimeSlotSelection();
    }

    /// <summary>
    /// The frame drawn around appointments.
    /// </summary>
    internal sealed record SchedulerBorderStyle(double StrokeThickness, CornerRadius CornerRadius);
}
