using System.Collections;
using System.Windows.Input;

namespace Syncfusion.Maui.Scheduler
{
    /// <content>
    /// The scheduler's bindable properties.
    /// </content>
    public partial class SfScheduler
    {
        /// <summary>
        /// Identifies the <see cref="View"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ViewProperty =
            BindableProperty.Create(nameof(View), typeof(SchedulerView), typeof(SfScheduler), SchedulerView.Day, BindingMode.TwoWay, propertyChanged: OnViewChanged);

        /// <summary>
        /// Identifies the <see cref="AllowedViews"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AllowedViewsProperty =
            BindableProperty.Create(nameof(AllowedViews), typeof(SchedulerViews), typeof(SfScheduler), SchedulerViews.Default, propertyChanged: OnHeaderChanged);

        /// <summary>
        /// Identifies the <see cref="DisplayDate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DisplayDateProperty =
            BindableProperty.Create(nameof(DisplayDate), typeof(DateTime), typeof(SfScheduler), DateTime.Now.Date, BindingMode.TwoWay, propertyChanged: OnDisplayDateChanged);

        /// <summary>
        /// Identifies the <see cref="MinimumDateTime"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MinimumDateTimeProperty =
            BindableProperty.Create(nameof(MinimumDateTime), typeof(DateTime), typeof(SfScheduler), DateTime.MinValue, propertyChanged: OnMinMaxChanged);

        /// <summary>
        /// Identifies the <see cref="MaximumDateTime"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaximumDateTimeProperty =
            BindableProperty.Create(nameof(MaximumDateTime), typeof(DateTime), typeof(SfScheduler), DateTime.MaxValue, propertyChanged: OnMinMaxChanged);

        /// <summary>
        /// Identifies the <see cref="SelectedDate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime), typeof(SfScheduler), null, BindingMode.TwoWay, propertyChanged: OnSelectedDateChanged);

        /// <summary>
        /// Identifies the <see cref="AppointmentsSource"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AppointmentsSourceProperty =
            BindableProperty.Create(nameof(AppointmentsSource), typeof(IEnumerable), typeof(SfScheduler), null, propertyChanged: OnAppointmentsSourceChanged);

        /// <summary>
        /// Identifies the <see cref="AppointmentMapping"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AppointmentMappingProperty =
            BindableProperty.Create(nameof(AppointmentMapping), typeof(SchedulerAppointmentMapping), typeof(SfScheduler), null, propertyChanged: OnAppointmentsSourceChanged);

        /// <summary>
        /// Identifies the <see cref="ShowWeekNumber"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowWeekNumberProperty =
            BindableProperty.Create(nameof(ShowWeekNumber), typeof(bool), typeof(SfScheduler), false, propertyChanged: OnSettingsChanged);

        /// <summary>
        /// Identifies the <see cref="ShowDatePickerButton"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowDatePickerButtonProperty =
            BindableProperty.Create(nameof(ShowDatePickerButton), typeof(bool), typeof(SfScheduler), true, propertyChanged: OnHeaderChanged);

        /// <summary>
        /// Identifies the <see cref="ShowTodayButton"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowTodayButtonProperty =
            BindableProperty.Create(nameof(ShowTodayButton), typeof(bool), typeof(SfScheduler), true, propertyChanged: OnHeaderChanged);

        /// <summary>
        /// Identifies the <see cref="AllowViewNavigation"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AllowViewNavigationProperty =
            BindableProperty.Create(nameof(AllowViewNavigation), typeof(bool), typeof(SfScheduler), false);

        /// <summary>
        /// Identifies the <see cref="AllowAppointmentDrag"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AllowAppointmentDragProperty =
            BindableProperty.Create(nameof(AllowAppointmentDrag), typeof(bool), typeof(SfScheduler), true);

        /// <summary>
        /// Identifies the <see cref="ShowBusyIndicator"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowBusyIndicatorProperty =
            BindableProperty.Create(nameof(ShowBusyIndicator), typeof(bool), typeof(SfScheduler), false, propertyChanged: OnShowBusyIndicatorChanged);

        /// <summary>
        /// Identifies the <see cref="BusyIndicatorTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BusyIndicatorTemplateProperty =
            BindableProperty.Create(nameof(BusyIndicatorTemplate), typeof(DataTemplate), typeof(SfScheduler), null);

        /// <summary>
        /// Identifies the <see cref="CalendarType"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CalendarTypeProperty =
            BindableProperty.Create(nameof(CalendarType), typeof(CalendarType), typeof(SfScheduler), CalendarType.Gregorian, propertyChanged: OnSettingsChanged);

        /// <summary>
        /// Identifies the <see cref="FirstDayOfWeek"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FirstDayOfWeekProperty =
            BindableProperty.Create(nameof(FirstDayOfWeek), typeof(DayOfWeek), typeof(SfScheduler), DayOfWeek.Sunday, propertyChanged: OnSettingsChanged);

        /// <summary>
        /// Identifies the <see cref="TimeZone"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TimeZoneProperty =
            BindableProperty.Create(nameof(TimeZone), typeof(TimeZoneInfo), typeof(SfScheduler), null, propertyChanged: OnAppointmentsSourceChanged);

        /// <summary>
        /// Identifies the <see cref="CellBorderBrush"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CellBorderBrushProperty =
            BindableProperty.Create(nameof(CellBorderBrush), typeof(Brush), typeof(SfScheduler), null);

        /// <summary>
        /// Identifies the <see cref="TodayHighlightBrush"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TodayHighlightBrushProperty =
            BindableProperty.Create(nameof(TodayHighlightBrush), typeof(Brush), typeof(SfScheduler), Brush.Blue, propertyChanged: OnTodayHighlightBrushChanged);

        /// <summary>
        /// Identifies the <see cref="SelectedAppointmentBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedAppointmentBackgroundProperty =
            BindableProperty.Create(nameof(SelectedAppointmentBackground), typeof(Brush), typeof(SfScheduler), null);

        /// <summary>
        /// Identifies the <see cref="QueryAppointmentsCommand"/> bindable property.
        /// </summary>
        public static readonly BindableProperty QueryAppointmentsCommandProperty =
            BindableProperty.Create(nameof(QueryAppointmentsCommand), typeof(ICommand), typeof(SfScheduler), null, propertyChanged: OnQueryAppointmentsCommandChanged);

        /// <summary>
        /// Identifies the <see cref="ResourceView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ResourceViewProperty =
            BindableProperty.Create(nameof(ResourceView), typeof(SchedulerResourceView), typeof(SfScheduler), null, propertyChanged: OnSettingsElementChanged);

        /// <summary>
        /// Identifies the <see cref="MonthView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MonthViewProperty =
            BindableProperty.Create(nameof(MonthView), typeof(SchedulerMonthView), typeof(SfScheduler), null, propertyChanged: OnSettingsElementChanged, defaultValueCreator: bindable => new SchedulerMonthView());

        /// <summary>
        /// Identifies the <see cref="DaysView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DaysViewProperty =
            BindableProperty.Create(nameof(DaysView), typeof(SchedulerDaysView), typeof(SfScheduler), null, propertyChanged: OnSettingsElementChanged, defaultValueCreator: bindable => new SchedulerDaysView());

        /// <summary>
        /// Identifies the <see cref="TimelineView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TimelineViewProperty =
            BindableProperty.Create(nameof(TimelineView), typeof(SchedulerTimelineView), typeof(SfScheduler), null, propertyChanged: OnSettingsElementChanged, defaultValueCreator: bindable => new SchedulerTimelineView());

        /// <summary>
        /// Identifies the <see cref="AgendaView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AgendaViewProperty =
            BindableProperty.Create(nameof(AgendaView), typeof(SchedulerAgendaView), typeof(SfScheduler), null, propertyChanged: OnSettingsElementChanged, defaultValueCreator: bindable => new SchedulerAgendaView());

        /// <summary>
        /// Identifies the <see cref="CellSelectionView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CellSelectionViewProperty =
            BindableProperty.Create(nameof(CellSelectionView), typeof(SchedulerCellSelectionView), typeof(SfScheduler), null, propertyChanged: OnSettingsElementChanged, defaultValueCreator: bindable => new SchedulerCellSelectionView());

        /// <summary>
        /// Identifies the <see cref="HeaderView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty HeaderViewProperty =
            BindableProperty.Create(nameof(HeaderView), typeof(SchedulerHeaderView), typeof(SfScheduler), null, propertyChanged: OnSettingsElementChanged, defaultValueCreator: bindable => new SchedulerHeaderView());

        /// <summary>
        /// Identifies the <see cref="DragDropSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DragDropSettingsProperty =
            BindableProperty.Create(nameof(DragDropSettings), typeof(SchedulerDragDropSettings), typeof(SfScheduler), null, propertyChanged: OnSettingsElementChanged, defaultValueCreator: bindable => new SchedulerDragDropSettings());

        /// <summary>
        /// Gets or sets the view the dates are shown in.
        /// </summary>
        public SchedulerView View
        {
            get => (SchedulerView)this.GetValue(ViewProperty);
            set => this.SetValue(ViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the views a user may switch to from the header.
        /// </summary>
        public SchedulerViews AllowedViews
        {
            get => (SchedulerViews)this.GetValue(AllowedViewsProperty);
            set => this.SetValue(AllowedViewsProperty, value);
        }

        /// <summary>
        /// Gets or sets the date whose view is shown.
        /// </summary>
        public DateTime DisplayDate
        {
            get => (DateTime)this.GetValue(DisplayDateProperty);
            set => this.SetValue(DisplayDateProperty, value);
        }

        /// <summary>
        /// Gets or sets the earliest date and time a user may move to and select.
        /// </summary>
        public DateTime MinimumDateTime
        {
            get => (DateTime)this.GetValue(MinimumDateTimeProperty);
            set => this.SetValue(MinimumDateTimeProperty, value);
        }

        /// <summary>
        /// Gets or sets the latest date and time a user may move to and select.
        /// </summary>
        public DateTime MaximumDateTime
        {
            get => (DateTime)this.GetValue(MaximumDateTimeProperty);
            set => this.SetValue(MaximumDateTimeProperty, value);
        }

        /// <summary>
        /// Gets or sets the selected date, or date and time of the selected slot.
        /// </summary>
        public DateTime? SelectedDate
        {
            get => (DateTime?)this.GetValue(SelectedDateProperty);
            set => this.SetValue(SelectedDateProperty, value);
        }

        /// <summary>
        /// Gets or sets the appointments: scheduler appointments, or business objects read through <see cref="AppointmentMapping"/>.
        /// </summary>
        public IEnumerable? AppointmentsSource
        {
            get => (IEnumerable?)this.GetValue(AppointmentsSourceProperty);
            set => this.SetValue(AppointmentsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets how business objects give the appointments' fields.
        /// </summary>
        public SchedulerAppointmentMapping? AppointmentMapping
        {
            get => (SchedulerAppointmentMapping?)this.GetValue(AppointmentMappingProperty);
            set => this.SetValue(AppointmentMappingProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the month rows show their week numbers.
        /// </summary>
        public bool ShowWeekNumber
        {
            get => (bool)this.GetValue(ShowWeekNumberProperty);
            set => this.SetValue(ShowWeekNumberProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the header shows the button that opens the date picker.
        /// </summary>
        public bool ShowDatePickerButton
        {
            get => (bool)this.GetValue(ShowDatePickerButtonProperty);
            set => this.SetValue(ShowDatePickerButtonProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the header shows the button that moves to today.
        /// </summary>
        public bool ShowTodayButton
        {
            get => (bool)this.GetValue(ShowTodayButtonProperty);
            set => this.SetValue(ShowTodayButtonProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether tapping a date header (or a week number) opens its day (or week).
        /// </summary>
        public bool AllowViewNavigation
        {
            get => (bool)this.GetValue(AllowViewNavigationProperty);
            set => this.SetValue(AllowViewNavigationProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether appointments can be dragged to another time.
        /// </summary>
        public bool AllowAppointmentDrag
        {
            get => (bool)this.GetValue(AllowAppointmentDragProperty);
            set => this.SetValue(AllowAppointmentDragProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a busy indicator covers the views while appointments load.
        /// </summary>
        public bool ShowBusyIndicator
        {
            get => (bool)this.GetValue(ShowBusyIndicatorProperty);
            set => this.SetValue(ShowBusyIndicatorProperty, value);
        }

        /// <summary>
        /// Gets or sets the template of the busy indicator, instead of the default spinner.
        /// </summary>
        public DataTemplate? BusyIndicatorTemplate
        {
            get => (DataTemplate?)this.GetValue(BusyIndicatorTemplateProperty);
            set => this.SetValue(BusyIndicatorTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the calendar that months, years and weeks are counted in.
        /// </summary>
        public CalendarType CalendarType
        {
            get => (CalendarType)this.GetValue(CalendarTypeProperty);
            set => this.SetValue(CalendarTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets the day weeks start on.
        /// </summary>
        public DayOfWeek FirstDayOfWeek
        {
            get => (DayOfWeek)this.GetValue(FirstDayOfWeekProperty);
            set => this.SetValue(FirstDayOfWeekProperty, value);
        }

        /// <summary>
        /// Gets or sets the time zone appointments are shown in; null shows them as given.
        /// </summary>
        public TimeZoneInfo? TimeZone
        {
            get => (TimeZoneInfo?)this.GetValue(TimeZoneProperty);
            set => this.SetValue(TimeZoneProperty, value);
        }

        /// <summary>
        /// Gets or sets the brush of the cells' borders.
        /// </summary>
        public Brush? CellBorderBrush
        {
            get => (Brush?)this.GetValue(CellBorderBrushProperty);
            set => this.SetValue(CellBorderBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the brush that marks today.
        /// </summary>
        public Brush TodayHighlightBrush
        {
            get => (Brush)this.GetValue(TodayHighlightBrushProperty);
            set => this.SetValue(TodayHighlightBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the frame of a selected appointment; null darkens the appointment's own brush.
        /// </summary>
        public Brush? SelectedAppointmentBackground
        {
            get => (Brush?)this.GetValue(SelectedAppointmentBackgroundProperty);
            set => this.SetValue(SelectedAppointmentBackgroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the command that is asked for the appointments of the dates that become visible.
        /// </summary>
        public ICommand? QueryAppointmentsCommand
        {
            get => (ICommand?)this.GetValue(QueryAppointmentsCommandProperty);
            set => this.SetValue(QueryAppointmentsCommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the resources that appointments are grouped by.
        /// </summary>
        public SchedulerResourceView? ResourceView
        {
            get => (SchedulerResourceView?)this.GetValue(ResourceViewProperty);
            set => this.SetValue(ResourceViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the settings of the month view.
        /// </summary>
        public SchedulerMonthView MonthView
        {
            get => (SchedulerMonthView)this.GetValue(MonthViewProperty);
            set => this.SetValue(MonthViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the settings of the day, week and work week views.
        /// </summary>
        public SchedulerDaysView DaysView
        {
            get => (SchedulerDaysView)this.GetValue(DaysViewProperty);
            set => this.SetValue(DaysViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the settings of the timeline views.
        /// </summary>
        public SchedulerTimelineView TimelineView
        {
            get => (SchedulerTimelineView)this.GetValue(TimelineViewProperty);
            set => this.SetValue(TimelineViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the settings of the agenda view.
        /// </summary>
        public SchedulerAgendaView AgendaView
        {
            get => (SchedulerAgendaView)this.GetValue(AgendaViewProperty);
            set => this.SetValue(AgendaViewProperty, value);
        }

        /// <summary>
        /// Gets or sets how the selected cell is marked.
        /// </summary>
        public SchedulerCellSelectionView CellSelectionView
        {
            get => (SchedulerCellSelectionView)this.GetValue(CellSelectionViewProperty);
            set => this.SetValue(CellSelectionViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the settings of the header.
        /// </summary>
        public SchedulerHeaderView HeaderView
        {
            get => (SchedulerHeaderView)this.GetValue(HeaderViewProperty);
            set => this.SetValue(HeaderViewProperty, value);
        }

        /// <summary>
        /// Gets or sets how dragging appointments behaves.
        /// </summary>
        public SchedulerDragDropSettings DragDropSettings
        {
            get => (SchedulerDragDropSettings)this.GetValue(DragDropSettingsProperty);
            set => this.SetValue(DragDropSettingsProperty, value);
        }
    }
}
