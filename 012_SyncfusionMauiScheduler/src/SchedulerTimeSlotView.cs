namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The settings that the views with time slots share: the hours shown and the slot length.
    /// </summary>
    public abstract class SchedulerTimeSlotView : Element
    {
        /// <summary>Identifies the <see cref="StartHour"/> bindable property.</summary>
        public static readonly BindableProperty StartHourProperty =
            BindableProperty.Create(nameof(StartHour), typeof(double), typeof(SchedulerTimeSlotView), 0d);

        /// <summary>Identifies the <see cref="EndHour"/> bindable property.</summary>
        public static readonly BindableProperty EndHourProperty =
            BindableProperty.Create(nameof(EndHour), typeof(double), typeof(SchedulerTimeSlotView), 24d);

        /// <summary>Identifies the <see cref="TimeInterval"/> bindable property.</summary>
        public static readonly BindableProperty TimeIntervalProperty =
            BindableProperty.Create(nameof(TimeInterval), typeof(TimeSpan), typeof(SchedulerTimeSlotView), TimeSpan.FromMinutes(60));

        /// <summary>Identifies the <see cref="TimeFormat"/> bindable property.</summary>
        public static readonly BindableProperty TimeFormatProperty =
            BindableProperty.Create(nameof(TimeFormat), typeof(string), typeof(SchedulerTimeSlotView), "h tt");

        /// <summary>Identifies the <see cref="ShowCurrentTimeIndicator"/> bindable property.</summary>
        public static readonly BindableProperty ShowCurrentTimeIndicatorProperty =
            BindableProperty.Create(nameof(ShowCurrentTimeIndicator), typeof(bool), typeof(SchedulerTimeSlotView), true);

        /// <summary>Identifies the <see cref="ViewHeaderSettings"/> bindable property.</summary>
        public static readonly BindableProperty ViewHeaderSettingsProperty =
            BindableProperty.Create(nameof(ViewHeaderSettings), typeof(SchedulerViewHeaderSettings), typeof(SchedulerTimeSlotView), null, propertyChanged: SchedulerViewHelper.OnChildElementChanged, defaultValueCreator: bindable => new SchedulerViewHeaderSettings());

        /// <summary>Identifies the <see cref="AppointmentTemplate"/> bindable property.</summary>
        public static readonly BindableProperty AppointmentTemplateProperty =
            BindableProperty.Create(nameof(AppointmentTemplate), typeof(DataTemplate), typeof(SchedulerTimeSlotView), null);

        /// <summary>Gets or sets the first hour shown.</summary>
        public double StartHour
        {
            get => (double)this.GetValue(StartHourProperty);
            set => this.SetValue(StartHourProperty, value);
        }

        /// <summary>Gets or sets the hour the shown time ends at.</summary>
        public double EndHour
        {
            get => (double)this.GetValue(EndHourProperty);
            set => this.SetValue(EndHourProperty, value);
        }

        /// <summary>Gets or sets the length of a time slot.</summary>
        public TimeSpan TimeInterval
        {
            get => (TimeSpan)this.GetValue(TimeIntervalProperty);
            set => this.SetValue(TimeIntervalProperty, value);
        }

        /// <summary>Gets or sets the format of the time labels.</summary>
        public string TimeFormat
        {
            get => (string)this.GetValue(TimeFormatProperty);
            set => this.SetValue(TimeFormatProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a line marks the current time.</summary>
        public bool ShowCurrentTimeIndicator
        {
            get => (bool)this.GetValue(ShowCurrentTimeIndicatorProperty);
            set => this.SetValue(ShowCurrentTimeIndicatorProperty, value);
        }

        /// <summary>Gets or sets the settings of the date headers.</summary>
        public SchedulerViewHeaderSettings ViewHeaderSettings
        {
            get => (SchedulerViewHeaderSettings)this.GetValue(ViewHeaderSettingsProperty);
            set => this.SetValue(ViewHeaderSettingsProperty, value);
        }

        /// <summary>Gets or sets the template of an appointment; its binding context is the <see cref="SchedulerAppointment"/>.</summary>
        public DataTemplate? AppointmentTemplate
        {
            get => (DataTemplate?)this.GetValue(AppointmentTemplateProperty);
            set => this.SetValue(AppointmentTemplateProperty, value);
        }
    }

    /// <summary>
    /// The settings of the day, week and work week views.
    /// </summary>
    public class SchedulerDaysView : SchedulerTimeSlotView
    {
        /// <summary>Identifies the <see cref="NumberOfVisibleDays"/> bindable property.</summary>
        public static readonly BindableProperty NumberOfVisibleDaysProperty =
            BindableProperty.Create(nameof(NumberOfVisibleDays), typeof(int), typeof(SchedulerDaysView), -1);

        /// <summary>Identifies the <see cref="MinimumAppointmentDuration"/> bindable property.</summary>
        public static readonly BindableProperty MinimumAppointmentDurationProperty =
            BindableProperty.Create(nameof(MinimumAppointmentDuration), typeof(TimeSpan), typeof(SchedulerDaysView), TimeSpan.Zero);

        /// <summary>Identifies the <see cref="TimeIntervalHeight"/> bindable property.</summary>
        public static readonly BindableProperty TimeIntervalHeightProperty =
            BindableProperty.Create(nameof(TimeIntervalHeight), typeof(double), typeof(SchedulerDaysView), 50d);

        /// <summary>Identifies the <see cref="TimeRulerWidth"/> bindable property.</summary>
        public static readonly BindableProperty TimeRulerWidthProperty =
            BindableProperty.Create(nameof(TimeRulerWidth), typeof(double), typeof(SchedulerDaysView), 50d);

        /// <summary>Identifies the <see cref="TimeRulerTextStyle"/> bindable property.</summary>
        public static readonly BindableProperty TimeRulerTextStyleProperty =
            BindableProperty.Create(nameof(TimeRulerTextStyle), typeof(SchedulerTextStyle), typeof(SchedulerDaysView), null, propertyChanged: SchedulerViewHelper.OnChildElementChanged);

        /// <summary>Gets or sets how many days the day view shows; -1 shows one.</summary>
        public int NumberOfVisibleDays
        {
            get => (int)this.GetValue(NumberOfVisibleDaysProperty);
            set => this.SetValue(NumberOfVisibleDaysProperty, value);
        }

        /// <summary>Gets or sets the shortest length an appointment is drawn with.</summary>
        public TimeSpan MinimumAppointmentDuration
        {
            get => (TimeSpan)this.GetValue(MinimumAppointmentDurationProperty);
            set => this.SetValue(MinimumAppointmentDurationProperty, value);
        }

        /// <summary>Gets or sets the height of a time slot.</summary>
        public double TimeIntervalHeight
        {
            get => (double)this.GetValue(TimeIntervalHeightProperty);
            set => this.SetValue(TimeIntervalHeightProperty, value);
        }

        /// <summary>Gets or sets the width of the time ruler.</summary>
        public double TimeRulerWidth
        {
            get => (double)this.GetValue(TimeRulerWidthProperty);
            set => this.SetValue(TimeRulerWidthProperty, value);
        }

        /// <summary>Gets or sets the style of the time ruler's labels.</summary>
        public SchedulerTextStyle? TimeRulerTextStyle
        {
            get => (SchedulerTextStyle?)this.GetValue(TimeRulerTextStyleProperty);
            set => this.SetValue(TimeRulerTextStyleProperty, value);
        }
    }

    /// <summary>
    /// The settings of the timeline views.
    /// </summary>
    public class SchedulerTimelineView : SchedulerTimeSlotView
    {
        /// <summary>Identifies the <see cref="TimeIntervalWidth"/> bindable property.</summary>
        public static readonly BindableProperty TimeIntervalWidthProperty =
            BindableProperty.Create(nameof(TimeIntervalWidth), typeof(double), typeof(SchedulerTimelineView), -1d);

        /// <summary>Gets or sets the width of a time slot; -1 fits the slots to the view's width.</summary>
        public double TimeIntervalWidth
        {
            get => (double)this.GetValue(TimeIntervalWidthProperty);
            set => this.SetValue(TimeIntervalWidthProperty, value);
        }
    }

    /// <summary>
    /// The settings of the agenda view.
    /// </summary>
    public class SchedulerAgendaView : Element
    {
        /// <summary>Identifies the <see cref="MonthHeaderTemplate"/> bindable property.</summary>
        public static readonly BindableProperty MonthHeaderTemplateProperty =
            BindableProperty.Create(nameof(MonthHeaderTemplate), typeof(DataTemplate), typeof(SchedulerAgendaView), null);

        /// <summary>Identifies the <see cref="AppointmentTemplate"/> bindable property.</summary>
        public static readonly BindableProperty AppointmentTemplateProperty =
            BindableProperty.Create(nameof(AppointmentTemplate), typeof(DataTemplate), typeof(SchedulerAgendaView), null);

        /// <summary>Gets or sets the template of a month's header; its binding context is the month's first date.</summary>
        public DataTemplate? MonthHeaderTemplate
        {
            get => (DataTemplate?)this.GetValue(MonthHeaderTemplateProperty);
            set => this.SetValue(MonthHeaderTemplateProperty, value);
        }

        /// <summary>Gets or sets the template of an appointment; its binding context is the <see cref="SchedulerAppointment"/>.</summary>
        public DataTemplate? AppointmentTemplate
        {
            get => (DataTemplate?)this.GetValue(AppointmentTemplateProperty);
            set => this.SetValue(AppointmentTemplateProperty, value);
        }
    }
}
