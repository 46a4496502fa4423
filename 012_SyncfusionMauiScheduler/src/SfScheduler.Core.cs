/*
 * SfScheduler builds a header row of buttons and a scroll layout that hosts one view layout. It
 * keeps the visible dates, appointments and resources, which the view layouts read back through
 * ISchedulerViewInfo. Property change callbacks lead into UpdateCurrentView. That method computes
 * the visible dates with SchedulerDateTimeHelper, builds a new layout or moves the present one,
 * refreshes the header and the appointments, and then raises ViewChanged and QueryAppointments.
 * Nothing is laid out until the control first gets a parent. Appointment sources are watched for
 * collection and item changes, which drop the cached appointments so they are made again. Drops
 * from the drag controller write new times back to the appointment and its data item.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <content>
    /// The scheduler's views, navigation, appointments and interactions.
    /// </content>
    public partial class SfScheduler : SfView, ISchedulerViewInfo, IAppointmentViewInfo, ISchedulerKeyListener, IKeyboardListener
    {
        /// <summary>The height of each resource row of the timeline views.</summary>
        private const double ResourceRowHeight = 100;

        /// <summary>
        /// Two rows: the header sits in row 0, and the scroll layout and the drop-downs share row
        /// 1.
        /// </summary>
        private readonly Grid layout;

        private readonly Grid headerLayout;

        private readonly Label headerLabel = new Label();

        private readonly Button todayButton = new Button { Text = "Today" };

        private readonly Button datePickerButton = new Button { Text = "Date" };

        private readonly Button viewButton = new Button();

        private readonly CustomScrollLayout customScrollLayout;

        private readonly DragAndDropController dragAndDropController;

        private readonly List<DateTime> disabledDates = new List<DateTime>();

        private VerticalStackLayout? allowedViewDropDown;

        private DatePicker? calendarViewDropDown;

        private Microsoft.Maui.Controls.View? schedulerBusyIndicator;

        private List<DateTime>? visibleDates;

        /// <summary>
        /// Cached appointments made from the source; null means they must be made again on the next
        /// update.
        /// </summary>
        private List<SchedulerAppointment>? appointments;

        private List<SchedulerAppointment> visibleAppointments = new List<SchedulerAppointment>();

        private List<SchedulerResource>? schedulerResources;

        /// <summary>
        /// Maps each resource id to ResourceRowHeight; it is rebuilt on every view update.
        /// </summary>
        private Dictionary<object, double>? resourceHeightInfo;

        /// <summary>
        /// Becomes true once the control first gets a parent. Until then, UpdateCurrentView does
        /// nothing.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// The view the current layout was built for. It is reported as the old view in
        /// ViewChanged, because View already holds the new value by then.
        /// </summary>
        private SchedulerView shownView;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfScheduler"/> class.
        /// </summary>
        public SfScheduler()
        {
            // Row 0 sizes to the header, and row 1 takes the remaining height.
            this.layout = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) } };
            var previousButton = new Button { Text = "<" };
            var nextButton = new Button { Text = ">" };
            previousButton.Clicked += (sender, e) => this.Backward();
            nextButton.Clicked += (sender, e) => this.Forward();
            // Today goes through DisplayDate, so its change callback updates the view.
            this.todayButton.Clicked += (sender, e) => this.DisplayDate = DateTime.Now.Date;
            this.datePickerButton.Clicked += (sender, e) => this.OnDatePickerButtonClicked();
            // Toggles the view list by showing it when it is hidden. When no list exists, the
            // expression gives false, which keeps it hidden.
            this.viewButton.Clicked += (sender, e) => this.SetAllowedViewVisibility(this.allowedViewDropDown?.IsVisible == false);
            this.headerLayout = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Auto) },
            };
            this.headerLayout.Add(previousButton, 0);
            this.headerLayout.Add(nextButton, 1);
            this.headerLayout.Add(this.headerLabel, 2);
            this.headerLayout.Add(this.todayButton, 3);
            this.headerLayout.Add(this.datePickerButton, 4);
            this.headerLayout.Add(this.viewButton, 5);
            // The scroll layout later hosts the view layout that CreateViewLayout chooses.
            this.customScrollLayout = new CustomScrollLayout(this);
            this.layout.Add(this.headerLayout, 0, 0);
            this.layout.Add(this.customScrollLayout, 0, 1);
            this.Add(this.layout);
            this.dragAndDropController = new DragAndDropController(this);
            // Each settings object is parented and followed now, so edits to its properties
            // rebuild the view.
            foreach (var settings in new Element[] { this.MonthView, this.DaysView, this.TimelineView, this.AgendaView, this.CellSelectionView, this.HeaderView, this.DragDropSettings })
            {
                this.UpdateSettingsElement(null, settings);
            }

            this.AddKeyboardListener(this);
            // Sets the header height and buttons. The month label waits until visible dates exist,
            // which happens only after loading.
            this.UpdateHeader();
        }

        /// <summary>
        /// Occurs when a user taps a cell, a header or an appointment.
        /// </summary>
        public event EventHandler<SchedulerTappedEventArgs>? Tapped;

        /// <summary>
        /// Occurs when a user double taps a cell, a header or an appointment.
        /// </summary>
        public event EventHandler<SchedulerTappedEventArgs>? DoubleTapped;

        /// <summary>
        /// Occurs when a user long presses a cell, a header or an appointment.
        /// </summary>
        public event EventHandler<SchedulerTappedEventArgs>? LongPressed;

        /// <summary>
        /// Occurs when the selected date changes.
        /// </summary>
        public event EventHandler<SchedulerSelectionChangedEventArgs>? SelectionChanged;

        /// <summary>
        /// Occurs when the view or the visible dates change.
        /// </summary>
        public event EventHandler<SchedulerViewChangedEventArgs>? ViewChanged;

        /// <summary>
        /// Occurs when dates become visible, so that their appointments can be loaded.
        /// </summary>
        public event EventHandler<SchedulerQueryAppointmentsEventArgs>? QueryAppointments;

        /// <summary>
        /// Occurs when a dragged appointment is dropped, before it moves.
        /// </summary>
        public event EventHandler<AppointmentDropEventArgs>? AppointmentDrop;

        /// <summary>
        /// Gets the view layout shown below the header.
        /// </summary>
        internal Microsoft.Maui.Controls.View? CurrentLayout { get; private set; }

        /// <summary>
        /// Gets or sets the appointments on the visible dates; setting them shows them.
        /// </summary>
        internal List<SchedulerAppointment> VisibleAppointments
        {
            get => this.visibleAppointments;
            set
            {
                // Days and timeline layouts receive the list, while month layouts only get a
                // notice to refresh. The casts make each call do nothing for a layout that lacks
                // the interface.
                this.visibleAppointments = value;
                (this.CurrentLayout as INotifySchedulerLayout)?.UpdateVisibleAppointments(value, false);
                (this.CurrentLayout as INotifyMonthLayout)?.UpdateAppointmentChange();
            }
        }

        SchedulerView ISchedulerViewInfo.View => this.View;

        List<SchedulerResource>? ISchedulerViewInfo.SchedulerResources => this.schedulerResources;

        Dictionary<object, double>? ISchedulerViewInfo.ResourceHeightInfo => this.resourceHeightInfo;

        /// <summary>
        /// Returns an empty list before any dates are computed, so layouts never read null.
        /// </summary>
        List<DateTime> ISchedulerViewInfo.VisibleDates => this.visibleDates ?? new List<DateTime>();

        List<SchedulerAppointment> ISchedulerViewInfo.VisibleAppointments => this.visibleAppointments;

        bool ISchedulerViewInfo.IsRTLLayout => this.FlowDirection == FlowDirection.RightToLeft;

        bool ISchedulerViewInfo.IsVirtualizationNeeded => false;

        SchedulerTextStyle ISchedulerViewInfo.TodayTextStyle { get; } = new SchedulerTextStyle { TextColor = Colors.White };

        /// <summary>
        /// The selected cell reuses the today highlight brush.
        /// </summary>
        Brush ISchedulerViewInfo.SelectedCellBackground => this.TodayHighlightBrush;

        Color? ISchedulerViewInfo.SchedulerHoverColor => null;

        SchedulerBorderStyle ISchedulerViewInfo.AppointmentBorderStyle { get; } = new SchedulerBorderStyle(0, new CornerRadius(0));

        DragAndDropController? ISchedulerViewInfo.DragAndDropController => this.dragAndDropController;

        /// <summary>
        /// Moves to the next visible dates of the view, unless they lie after the maximum date.
        /// </summary>
        public void Forward() => this.Navigate(true);

        /// <summary>
        /// Moves to the previous visible dates of the view, unless they lie before the minimum date.
        /// </summary>
        public void Backward() => this.Navigate(false);

        void ISchedulerViewInfo.TriggerSchedulerInteractionEvent(bool isTapped, int tapCount, DateTime? date, SchedulerElement element, List<object>? appointments, bool isHeaderInteraction, SchedulerResource? resource, bool isKeyNavigation, int weekNumber)
        {
            // Tapping a cell or the all-day panel selects its date. A tap count of zero also
            // selects, but without raising any event, and a long press never selects.
            if (date != null && (isTapped || tapCount == 0) && (element == SchedulerElement.SchedulerCell || element == SchedulerElement.AllDayPanel))
            {
                this.SelectedDate = date;
            }

            // A zero tap count ends here, before any event is raised.
            if (tapCount == 0)
            {
                return;
            }

            var args = new SchedulerTappedEventArgs(date, appointments, element, resource, weekNumber);
            // Not tapped means a long press. Two taps raise DoubleTapped, and any other count
            // raises Tapped.
            var handler = !isTapped ? this.LongPressed : tapCount == 2 ? this.DoubleTapped : this.Tapped;
            handler?.Invoke(this, args);
            // View navigation follows only single taps on a date, and only while
            // AllowViewNavigation is set.
            if (!isTapped || tapCount != 1 || !this.AllowViewNavigation || date == null)
            {
                return;
            }

            // A view header tap in a multi-day view opens that day in the Day or TimelineDay view,
            // depending on whether the current view is a timeline. DisplayDate is set first, so
            // the new view opens on that date.
            if (element == SchedulerElement.ViewHeader && this.View != SchedulerView.Day && this.View != SchedulerView.TimelineDay && this.View != SchedulerView.Month)
            {
                this.DisplayDate = date.Value.Date;
                this.View = SchedulerViewHelper.IsTimelineView(this.View) ? SchedulerView.TimelineDay : SchedulerView.Day;
            }
            else if (element == SchedulerElement.WeekNumber)
            {
                // A week number tap opens the Week view at that date.
                this.DisplayDate = date.Value.Date;
                this.View = SchedulerView.Week;
            }
        }

        bool ISchedulerViewInfo.CanHighlightView() => this.AllowViewNavigation;

        double ISchedulerViewInfo.GetAllDayHeight(bool excludeViewHeader)
        {
            // Only the days view layout has an all-day panel, so other layouts report zero height.
            return this.CurrentLayout is DaysViewLayout daysLayout ? daysLayout.AllDayHeight : 0;
        }

        void IAppointmentViewInfo.StartBusyIndicator()
        {
            // Without an indicator made from the template, nothing is shown and layout interaction
            // stays unchanged.
            if (this.schedulerBusyIndicator == null)
            {
                return;
            }

            this.schedulerBusyIndicator.IsVisible = true;
            // Starts every ActivityIndicator inside the template, however deeply nested, and then
            // tells the layout the scheduler is busy.
            foreach (var indicator in this.schedulerBusyIndicator.GetVisualTreeDescendants().OfType<ActivityIndicator>())
            {
                indicator.IsRunning = true;
            }

            (this.CurrentLayout as INotifySchedulerLayout)?.UpdateLayoutInteraction(true);
        }

        void IAppointmentViewInfo.StopBusyIndicator()
        {
            if (this.schedulerBusyIndicator == null)
            {
                return;
            }

            // Does the reverse of StartBusyIndicator: it hides the template, stops its indicators
            // and passes false to the layout.
            this.schedulerBusyIndicator.IsVisible = false;
            foreach (var indicator in this.schedulerBusyIndicator.GetVisualTreeDescendants().OfType<ActivityIndicator>())
            {
                indicator.IsRunning = false;
            }

            (this.CurrentLayout as INotifySchedulerLayout)?.UpdateLayoutInteraction(false);
        }

        /// <summary>
        /// Moves the view to a date that key navigation left the visible dates for, and selects it.
        /// </summary>
        void ISchedulerKeyListener.SwipeOnKeyNavigation(KeyEventArgs e, DateTime date, SchedulerResource? resource)
        {
            // When the range check reports true for the date, the view stays where it is.
            if (SchedulerViewHelper.IsInMinMaxDateRange(this.MinimumDateTime, this.MaximumDateTime, date, true))
            {
                return;
            }

            // The display date and the selection both move to the date's day, and its time is
            // dropped.
            this.DisplayDate = date.Date;
            this.SelectedDate = date.Date;
        }

        /// <summary>
        /// Hands a key to the view layout, from the selected date or the display date.
        /// </summary>
        void IKeyboardListener.OnKeyDown(KeyEventArgs e)
        {
            (this.CurrentLayout as INotifySchedulerLayout)?.OnKeyDown(e, this.SelectedDate ?? this.DisplayDate, false, null!);
        }

        /// <summary>
        /// Moves a dropped appointment to its drop time, and resource, unless a handler of
        /// <see cref="AppointmentDrop"/> cancels it; a business object gets the new values too.
        /// </summary>
        internal void DropAppointment(AppointmentViewInfo info, DateTime dropTime, SchedulerResource? targetResource)
        {
            var appointment = info.Appointment.Source;
            // Handlers may cancel the drop or change DropTime. The move uses args.DropTime, not
            // the dropTime argument.
            var args = new AppointmentDropEventArgs(appointment, info.Resource, targetResource, dropTime);
            this.AppointmentDrop?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }

            // The length is kept: an appointment from 10:00 to 11:30 dropped at 14:00 ends at
            // 15:30.
            TimeSpan duration = appointment.EndTime - appointment.StartTime;
            appointment.StartTime = args.DropTime;
            appointment.EndTime = args.DropTime + duration;
            // Resource ids change only when both resources are known, the appointment has ids, and
            // the target differs. The source resource's id is then swapped for the target's.
            if (targetResource != null && info.Resource != null && appointment.ResourceIds != null && !targetResource.Id.Equals(info.Resource.Id))
            {
                appointment.ResourceIds.Remove(info.Resource.Id);
                appointment.ResourceIds.Add(targetResource.Id);
            }

            // An appointment made from a business object pushes its new values back through the
            // mapping, when a mapping is set.
            if (appointment.DataItem != null)
            {
                this.AppointmentMapping?.WriteBack(appointment.DataItem, appointment);
            }

            // Recomputes the visible appointments so the layouts show the moved one.
            this.UpdateVisibleAppointments();
        }

        /// <inheritdoc/>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            // The first parent marks the control loaded and builds its first layout; later
            // reparenting does not rebuild.
            if (!this.isLoaded && this.Parent != null)
            {
                this.isLoaded = true;
                this.UpdateCurrentView(true);
            }
        }

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Passes the scheduler's binding context down to each settings object and skips null
            // ones. ResourceView is included here, though it is not in the constructor's list.
            foreach (var settings in new Element?[] { this.MonthView, this.DaysView, this.TimelineView, this.AgendaView, this.ResourceView, this.CellSelectionView, this.HeaderView, this.DragDropSettings })
            {
                if (settings != null)
                {
                    SetInheritedBindingContext(settings, this.BindingContext);
                }
            }
        }

        private static void OnViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var scheduler = (SfScheduler)bindable;
            // Hides the view list, then rebuilds the layout for the new view, with the busy
            // indicator when ShowBusyIndicator is set.
            scheduler.SetAllowedViewVisibility(false);
            scheduler.UpdateCurrentView(true, scheduler.ShowBusyIndicator);
        }

        /// <summary>
        /// A date change reuses the layout when possible. UpdateCurrentView returns early if the
        /// visible dates stay the same.
        /// </summary>
        private static void OnDisplayDateChanged(BindableObject bindable, object oldValue, object newValue) => ((SfScheduler)bindable).UpdateCurrentView(false);

        private static void OnSettingsChanged(BindableObject bindable, object oldValue, object newValue) => ((SfScheduler)bindable).UpdateCurrentView(true);

        private static void OnHeaderChanged(BindableObject bindable, object oldValue, object newValue) => ((SfScheduler)bindable).UpdateHeader();

        private static void OnMinMaxChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var scheduler = (SfScheduler)bindable;
            // Clamps the display date into the new range, then asks the layout to redraw for the
            // changed range.
            scheduler.UpdateCurrentView(false);
            (scheduler.CurrentLayout as INotifySchedulerLayout)?.InvalidateDrawView(nameof(ISchedulerViewInfo.MinimumDateTime));
        }

        private static void OnTodayHighlightBrushChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((bindable as SfScheduler)?.CurrentLayout as INotifySchedulerLayout)?.UpdateTodayStyleChange();
        }

        private static void OnSelectedDateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var scheduler = (SfScheduler)bindable;
            // Only a month view layout is told about the new selection directly. SelectionChanged
            // is raised in every case, also when the date becomes null.
            if (newValue is DateTime date)
            {
                (scheduler.CurrentLayout as MonthViewLayout)?.UpdateSelection(date);
            }

            scheduler.SelectionChanged?.Invoke(scheduler, new SchedulerSelectionChangedEventArgs((DateTime?)oldValue, (DateTime?)newValue));
        }

        private static void OnShowBusyIndicatorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var scheduler = (SfScheduler)bindable;
            if ((bool)newValue)
            {
                // Adding starts the indicator only the first time; later it is started again here.
                scheduler.AddBusyIndicatorLayout();
                // The indicator is started only when a view layout is already hosted.
                if (scheduler.customScrollLayout.Children.Count > 0)
                {
                    ((IAppointmentViewInfo)scheduler).StartBusyIndicator();
                }
            }
            else
            {
                ((IAppointmentViewInfo)scheduler).StopBusyIndicator();
            }
        }

        private static void OnQueryAppointmentsCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfScheduler)bindable).RaiseQueryAppointments();
        }

        private static void OnSettingsElementChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var scheduler = (SfScheduler)bindable;
            // Moves the change listener from the old settings object to the new one, then rebuilds
            // the view.
            scheduler.UpdateSettingsElement(oldValue as Element, newValue as Element);
            scheduler.UpdateCurrentView(true);
        }

        private static void OnAppointmentsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var scheduler = (SfScheduler)bindable;
            // Unsubscribes the old source and its items before subscribing the new one, so events
            // from the old collection stop reaching the scheduler.
            if (oldValue is IEnumerable oldItems)
            {
                scheduler.ListenToSource(oldItems, false);
            }

            if (newValue is IEnumerable newItems)
            {
                scheduler.ListenToSource(newItems, true);
            }

            scheduler.OnAppointmentsChanged();
        }

        /// <summary>
        /// Parents a settings element to the scheduler, with its binding context, and follows its
        /// changes.
        /// </summary>
        private void UpdateSettingsElement(Element? oldValue, Element? newValue)
        {
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= this.OnSettingsPropertyChanged;
            }

            if (newValue != null)
            {
                newValue.Parent = this;
                SetInheritedBindingContext(newValue, this.BindingContext);
                newValue.PropertyChanged += this.OnSettingsPropertyChanged;
            }
        }

        private void OnSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // The scheduler itself sets BindingContext and Parent while wiring the element, so
            // those changes are ignored. Any other property change rebuilds the view.
            if (e.PropertyName != nameof(this.BindingContext) && e.PropertyName != nameof(this.Parent))
            {
                this.UpdateCurrentView(true);
            }
        }

        /// <summary>
        /// Follows the collection and its items, when they tell of changes.
        /// </summary>
        private void ListenToSource(IEnumerable items, bool isListening)
        {
            if (items is INotifyCollectionChanged collection)
            {
                // Removing the handler before adding it keeps at most one subscription, so calling
                // this twice for the same collection does not double the handler.
                collection.CollectionChanged -= this.OnAppointmentsCollectionChanged;
                if (isListening)
                {
                    collection.CollectionChanged += this.OnAppointmentsCollectionChanged;
                }
            }

            // Items that raise PropertyChanged are followed one by one, so editing an
            // appointment's fields also refreshes the view.
            foreach (var item in items.OfType<INotifyPropertyChanged>())
            {
                item.PropertyChanged -= this.OnAppointmentPropertyChanged;
                if (isListening)
                {
                    item.PropertyChanged += this.OnAppointmentPropertyChanged;
                }
            }
        }

        private void OnAppointmentsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                // Removed items are unsubscribed and added items are subscribed before the
                // appointments are refreshed.
                this.ListenToSource(e.OldItems, false);
            }

            if (e.NewItems != null)
            {
                this.ListenToSource(e.NewItems, true);
            }

            this.OnAppointmentsChanged();
        }

        private void OnAppointmentPropertyChanged(object? sender, PropertyChangedEventArgs e) => this.OnAppointmentsChanged();

        private void OnAppointmentsChanged()
        {
            // Clearing the cache makes the next update make the appointments again from the
            // source. Before the first layout there are no dates, so the update waits.
            this.appointments = null;
            if (this.visibleDates != null)
            {
                this.UpdateVisibleAppointments();
            }
        }

        /// <summary>
        /// Makes the scheduler appointments from the source.
        /// </summary>
        private void GenerateSchedulerAppointments()
        {
            // Without a mapping, a default SchedulerAppointmentMapping converts the items.
            var mapping = this.AppointmentMapping ?? new SchedulerAppointmentMapping();
            // Items that already are SchedulerAppointment objects are used as they are, and a null
            // source gives an empty list.
            this.appointments = (this.AppointmentsSource ?? Array.Empty<object>()).Cast<object>()
                .Select(item => item as SchedulerAppointment ?? mapping.CreateAppointment(item))
                .ToList();
        }

        private void Navigate(bool isForward)
        {
            // Before the first layout there are no dates to step from.
            if (this.visibleDates == null)
            {
                return;
            }

            DateTime date = SchedulerDateTimeHelper.GetNavigationDate(this.View, this.visibleDates, isForward, this.MonthView.GetNumberOfVisibleWeeks(), this.CalendarType);
            var dates = this.GetVisibleDates(date);
            // Forward stops when the whole next range starts after the maximum date, and backward
            // stops when it ends before the minimum. A range that only overlaps a limit is still
            // shown.
            if ((isForward && dates[0] > this.MaximumDateTime.Date) || (!isForward && dates[^1] < this.MinimumDateTime.Date))
            {
                return;
            }

            // Setting DisplayDate triggers UpdateCurrentView through its change callback.
            this.DisplayDate = date;
        }

        private List<DateTime> GetVisibleDates(DateTime date)
        {
            return SchedulerDateTimeHelper.GetVisibleDates(date, this.View, this.FirstDayOfWeek, this.DaysView.NumberOfVisibleDays, this.MonthView.GetNumberOfVisibleWeeks(), this.CalendarType);
        }

        /// <summary>
        /// Shows the visible dates of the display date: in a new view layout when the view or its
        /// settings changed, else by moving the present layout's dates.
        /// </summary>
        private void UpdateCurrentView(bool isViewChanged, bool isBusy = false)
        {
            if (!this.isLoaded)
            {
                return;
            }

            // Clamps the date into the minimum and maximum range before computing dates, so the
            // shown range is built around a date inside it. DisplayDate itself keeps its value.
            DateTime displayDate = this.DisplayDate < this.MinimumDateTime.Date ? this.MinimumDateTime.Date : this.DisplayDate > this.MaximumDateTime ? this.MaximumDateTime.Date : this.DisplayDate;
            var oldDates = this.visibleDates;
            var newDates = this.GetVisibleDates(displayDate);
            // Before any layout exists, the old view and the new view are the same.
            SchedulerView oldView = this.CurrentLayout == null ? this.View : this.shownView;
            // A date change inside the same range, such as another day of the same week, does
            // nothing.
            if (!isViewChanged && oldDates != null && oldDates.SequenceEqual(newDates))
            {
                return;
            }

            this.visibleDates = newDates;
            // Resources are rebuilt on every update, each with a row height of 100.
            this.schedulerResources = this.ResourceView?.CreateResources();
            this.resourceHeightInfo = this.schedulerResources?.ToDictionary(resource => resource.Id, resource => ResourceRowHeight);
            // A new layout is built for a view or settings change, or when the present layout
            // cannot take new dates.
            if (isViewChanged || this.CurrentLayout is not ISchedulerView view)
            {
                this.CreateViewLayout();
            }
            else
            {
                view.UpdateVisibleDatesChange(newDates, false);
            }

            this.UpdateHeader();
            // With the busy flag, the indicator starts before the appointments load
            // asynchronously; otherwise they load at once.
            if (isBusy)
            {
                ((IAppointmentViewInfo)this).StartBusyIndicator();
                this.UpdateVisibleAppointmentAysnc();
            }
            else
            {
                this.UpdateVisibleAppointments();
            }

            // Events fire only when the dates or the view actually changed, so a settings rebuild
            // on the same dates and view raises nothing.
            if (oldDates == null || !oldDates.SequenceEqual(newDates) || oldView != this.View)
            {
                this.ViewChanged?.Invoke(this, new SchedulerViewChangedEventArgs(oldView, this.View, oldDates, newDates));
                this.RaiseQueryAppointments();
            }
        }

        private void CreateViewLayout()
        {
            (this.CurrentLayout as INotifySchedulerLayout)?.RemoveHandler();
            // The old layout's handlers are removed before it is cleared from the scroll layout.
            this.customScrollLayout.Clear();
            var dates = this.visibleDates!;
            // Month and Agenda have their own layouts, every timeline view shares one layout, and
            // the remaining day-based views use the days layout.
            this.CurrentLayout = this.View switch
            {
                SchedulerView.Month => new MonthViewLayout(this, dates, this.disabledDates, this.SelectedDate, false),
                SchedulerView.Agenda => new AgendaViewLayout(this, dates),
                _ when SchedulerViewHelper.IsTimelineView(this.View) => new TimelineViewLayout(this, dates, this.disabledDates),
                _ => new DaysViewLayout(this, dates, this.disabledDates),
            };
            // Recorded so that a later ViewChanged reports this view as the old one.
            this.shownView = this.View;
            this.customScrollLayout.Add(this.CurrentLayout);
        }

        private void RaiseQueryAppointments()
        {
            // Nothing is queried before the first layout has computed dates.
            if (this.visibleDates == null)
            {
                return;
            }

            var args = new SchedulerQueryAppointmentsEventArgs(this.visibleDates);
            this.QueryAppointments?.Invoke(this, args);
            // The event is raised first, then the command runs, and the command runs only when its
            // CanExecute accepts the same args.
            if (this.QueryAppointmentsCommand?.CanExecute(args) == true)
            {
                this.QueryAppointmentsCommand.Execute(args);
            }
        }

        /// <summary>
        /// Shows the header: the visible month in the calendar, and the buttons that are enabled.
        /// </summary>
        private void UpdateHeader()
        {
            this.headerLayout.HeightRequest = this.HeaderView.Height;
            if (this.visibleDates != null)
            {
                // The middle visible date names the month, because a six-week month grid starts
                // and ends in neighbouring months. Example: 42 dates give index 21.
                this.headerLabel.Text = SchedulerDateTimeHelper.Format(this.visibleDates[this.visibleDates.Count / 2], "MMMM yyyy", this.CalendarType);
            }

            this.todayButton.IsVisible = this.ShowTodayButton;
            this.datePickerButton.IsVisible = this.ShowDatePickerButton;
            this.viewButton.Text = this.View.ToString();
            // The view button shows only when the allowed views differ from Default.
            this.viewButton.IsVisible = this.AllowedViews != SchedulerViews.Default;
            if (this.allowedViewDropDown != null)
            {
                // The drop-down is rebuilt on every header update, so the old one is removed from
                // the layout first.
                this.layout.Remove(this.allowedViewDropDown);
                this.allowedViewDropDown = null;
            }

            if (this.AllowedViews == SchedulerViews.Default)
            {
                return;
            }

            this.allowedViewDropDown = new VerticalStackLayout { IsVisible = false, HorizontalOptions = LayoutOptions.End };
            // Keeps each view whose name matches a SchedulerViews flag set in AllowedViews.
            // Enum.Parse throws if a view has no flag of the same name.
            foreach (SchedulerView view in Enum.GetValues<SchedulerView>().Where(view => this.AllowedViews.HasFlag(Enum.Parse<SchedulerViews>(view.ToString()))))
            {
                var button = new Button { Text = view.ToString() };
                // The foreach variable is captured fresh on each iteration, so each button sets
                // its own view.
                button.Clicked += (sender, e) => this.View = view;
                this.allowedViewDropDown.Add(button);
            }

            // Placed right-aligned in row 1, over the view layout.
            this.layout.Add(this.allowedViewDropDown, 0, 1);
        }

        private void OnDatePickerButtonClicked()
        {
            if (this.calendarViewDropDown == null)
            {
                // Created on the first click and kept for later clicks.
                this.calendarViewDropDown = new DatePicker { IsVisible = false, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start };
                this.calendarViewDropDown.DateSelected += (sender, e) =>
                {
                    // Only a pick made while the picker is shown moves the view, so syncing Date
                    // with the display date while it is hidden does not navigate.
                    if (this.calendarViewDropDown.IsVisible && e.NewDate is DateTime date)
                    {
                        this.SetCalendarViewVisibility(false);
                        this.DisplayDate = date.Date;
                    }
                };
                this.layout.Add(this.calendarViewDropDown, 0, 1);
            }

            // Syncs the picker to the current display date, then toggles its visibility.
            this.calendarViewDropDown.Date = this.DisplayDate;
            this.SetCalendarViewVisibility(!this.calendarViewDropDown.IsVisible);
        }

        private void CreateBusyIndicatorTemplateView()
        {
            // Requires BusyIndicatorTemplate to be set. Content that is not a View leaves the
            // indicator null.
            this.schedulerBusyIndicator = this.BusyIndicatorTemplate!.CreateContent() as Microsoft.Maui.Controls.View;
            if (this.schedulerBusyIndicator != null)
            {
                this.schedulerBusyIndicator.IsVisible = false;
                // Spans both rows, so it covers the header and the view.
                Grid.SetRowSpan(this.schedulerBusyIndicator, 2);
            }
        }
    }
}
