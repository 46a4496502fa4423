namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The settings of the month view.
    /// </summary>
    public class SchedulerMonthView : Element
    {
        /// <summary>Identifies the <see cref="AppointmentDisplayMode"/> bindable property.</summary>
        public static readonly BindableProperty AppointmentDisplayModeProperty =
            BindableProperty.Create(nameof(AppointmentDisplayMode), typeof(SchedulerMonthAppointmentDisplayMode), typeof(SchedulerMonthView), SchedulerMonthAppointmentDisplayMode.Indicator);

        /// <summary>Identifies the <see cref="NumberOfVisibleWeeks"/> bindable property.</summary>
        public static readonly BindableProperty NumberOfVisibleWeeksProperty =
            BindableProperty.Create(nameof(NumberOfVisibleWeeks), typeof(int), typeof(SchedulerMonthView), 6);

        /// <summary>Identifies the <see cref="ShowLeadingAndTrailingDates"/> bindable property.</summary>
        public static readonly BindableProperty ShowLeadingAndTrailingDatesProperty =
            BindableProperty.Create(nameof(ShowLeadingAndTrailingDates), typeof(bool), typeof(SchedulerMonthView), true);

        /// <summary>Identifies the <see cref="NavigationDirection"/> bindable property.</summary>
        public static readonly BindableProperty NavigationDirectionProperty =
            BindableProperty.Create(nameof(NavigationDirection), typeof(SchedulerMonthNavigationDirection), typeof(SchedulerMonthView), SchedulerMonthNavigationDirection.Horizontal);

        /// <summary>Identifies the <see cref="CellStyle"/> bindable property.</summary>
        public static readonly BindableProperty CellStyleProperty =
            BindableProperty.Create(nameof(CellStyle), typeof(SchedulerMonthCellStyle), typeof(SchedulerMonthView), null, propertyChanged: SchedulerViewHelper.OnChildElementChanged, defaultValueCreator: bindable => new SchedulerMonthCellStyle());

        /// <summary>Identifies the <see cref="ViewHeaderSettings"/> bindable property.</summary>
        public static readonly BindableProperty ViewHeaderSettingsProperty =
            BindableProperty.Create(nameof(ViewHeaderSettings), typeof(SchedulerViewHeaderSettings), typeof(SchedulerMonthView), null, propertyChanged: SchedulerViewHelper.OnChildElementChanged, defaultValueCreator: bindable => new SchedulerViewHeaderSettings());

        /// <summary>Identifies the <see cref="CellTemplate"/> bindable property.</summary>
        public static readonly BindableProperty CellTemplateProperty =
            BindableProperty.Create(nameof(CellTemplate), typeof(DataTemplate), typeof(SchedulerMonthView), null);

        /// <summary>Identifies the <see cref="ViewHeaderTemplate"/> bindable property.</summary>
        public static readonly BindableProperty ViewHeaderTemplateProperty =
            BindableProperty.Create(nameof(ViewHeaderTemplate), typeof(DataTemplate), typeof(SchedulerMonthView), null);

        /// <summary>Identifies the <see cref="AppointmentTemplate"/> bindable property.</summary>
        public static readonly BindableProperty AppointmentTemplateProperty =
            BindableProperty.Create(nameof(AppointmentTemplate), typeof(DataTemplate), typeof(SchedulerMonthView), null);

        /// <summary>Gets or sets how the cells show their appointments.</summary>
        public SchedulerMonthAppointmentDisplayMode AppointmentDisplayMode
        {
            get => (SchedulerMonthAppointmentDisplayMode)this.GetValue(AppointmentDisplayModeProperty);
            set => this.SetValue(AppointmentDisplayModeProperty, value);
        }

        /// <summary>Gets or sets how many weeks show; 6 shows whole months, fewer show the weeks from the display date.</summary>
        public int NumberOfVisibleWeeks
        {
            get => (int)this.GetValue(NumberOfVisibleWeeksProperty);
            set => this.SetValue(NumberOfVisibleWeeksProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the dates of the months before and after show.</summary>
        public bool ShowLeadingAndTrailingDates
        {
            get => (bool)this.GetValue(ShowLeadingAndTrailingDatesProperty);
            set => this.SetValue(ShowLeadingAndTrailingDatesProperty, value);
        }

        /// <summary>Gets or sets the direction in which the view moves to the next month.</summary>
        public SchedulerMonthNavigationDirection NavigationDirection
        {
            get => (SchedulerMonthNavigationDirection)this.GetValue(NavigationDirectionProperty);
            set => this.SetValue(NavigationDirectionProperty, value);
        }

        /// <summary>Gets or sets the text styles of the cells.</summary>
        public SchedulerMonthCellStyle CellStyle
        {
            get => (SchedulerMonthCellStyle)this.GetValue(CellStyleProperty);
            set => this.SetValue(CellStyleProperty, value);
        }

        /// <summary>Gets or sets the settings of the day-name header.</summary>
        public SchedulerViewHeaderSettings ViewHeaderSettings
        {
            get => (SchedulerViewHeaderSettings)this.GetValue(ViewHeaderSettingsProperty);
            set => this.SetValue(ViewHeaderSettingsProperty, value);
        }

        /// <summary>Gets or sets the template of a cell; its binding context is a <see cref="SchedulerMonthCellDetails"/>.</summary>
        public DataTemplate? CellTemplate
        {
            get => (DataTemplate?)this.GetValue(CellTemplateProperty);
            set => this.SetValue(CellTemplateProperty, value);
        }

        /// <summary>Gets or sets the template of a day-name header; its binding context is the column's first date.</summary>
        public DataTemplate? ViewHeaderTemplate
        {
            get => (DataTemplate?)this.GetValue(ViewHeaderTemplateProperty);
            set => this.SetValue(ViewHeaderTemplateProperty, value);
        }

        /// <summary>Gets or sets the template of an appointment; its binding context is the <see cref="SchedulerAppointment"/>.</summary>
        public DataTemplate? AppointmentTemplate
        {
            get => (DataTemplate?)this.GetValue(AppointmentTemplateProperty);
            set => this.SetValue(AppointmentTemplateProperty, value);
        }

        /// <summary>
        /// Gets the number of week rows the view shows, from 1 to 6.
        /// </summary>
        /// <returns>The number of week rows.</returns>
        internal int GetNumberOfVisibleWeeks() => Math.Clamp(this.NumberOfVisibleWeeks, 1, 6);
    }

    /// <summary>
    /// The text styles of month cells: of the month's own dates and of the dates before and after.
    /// </summary>
    public class SchedulerMonthCellStyle : Element
    {
        /// <summary>Identifies the <see cref="TextStyle"/> bindable property.</summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(SchedulerTextStyle), typeof(SchedulerMonthCellStyle), null, propertyChanged: SchedulerViewHelper.OnChildElementChanged, defaultValueCreator: bindable => new SchedulerTextStyle());

        /// <summary>Identifies the <see cref="LeadingMonthTextStyle"/> bindable property.</summary>
        public static readonly BindableProperty LeadingMonthTextStyleProperty =
            BindableProperty.Create(nameof(LeadingMonthTextStyle), typeof(SchedulerTextStyle), typeof(SchedulerMonthCellStyle), null, propertyChanged: SchedulerViewHelper.OnChildElementChanged);

        /// <summary>Identifies the <see cref="TrailingMonthTextStyle"/> bindable property.</summary>
        public static readonly BindableProperty TrailingMonthTextStyleProperty =
            BindableProperty.Create(nameof(TrailingMonthTextStyle), typeof(SchedulerTextStyle), typeof(SchedulerMonthCellStyle), null, propertyChanged: SchedulerViewHelper.OnChildElementChanged);

        /// <summary>Gets or sets the style of the month's own dates.</summary>
        public SchedulerTextStyle TextStyle
        {
            get => (SchedulerTextStyle)this.GetValue(TextStyleProperty);
            set => this.SetValue(TextStyleProperty, value);
        }

        /// <summary>Gets or sets the style of the dates of the month before.</summary>
        public SchedulerTextStyle? LeadingMonthTextStyle
        {
            get => (SchedulerTextStyle?)this.GetValue(LeadingMonthTextStyleProperty);
            set => this.SetValue(LeadingMonthTextStyleProperty, value);
        }

        /// <summary>Gets or sets the style of the dates of the month after.</summary>
        public SchedulerTextStyle? TrailingMonthTextStyle
        {
            get => (SchedulerTextStyle?)this.GetValue(TrailingMonthTextStyleProperty);
            set => this.SetValue(TrailingMonthTextStyleProperty, value);
        }
    }

    /// <summary>
    /// What a month cell template is bound to: the cell's date and its appointments.
    /// </summary>
    public class SchedulerMonthCellDetails
    {
        internal SchedulerMonthCellDetails(DateTime dateTime, List<object> appointments)
        {
            this.DateTime = dateTime;
            this.Appointments = appointments;
        }

        /// <summary>Gets the cell's date.</summary>
        public DateTime DateTime { get; }

        /// <summary>Gets the appointments of the cell's date.</summary>
        public IList<object> Appointments { get; }
    }
}
