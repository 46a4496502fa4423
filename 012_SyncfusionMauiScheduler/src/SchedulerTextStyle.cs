namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The font and colour of a text the scheduler draws.
    /// </summary>
    public class SchedulerTextStyle : Element
    {
        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SchedulerTextStyle), Colors.Black);

        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SchedulerTextStyle), -1d);

        /// <summary>Identifies the <see cref="FontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(SchedulerTextStyle), FontAttributes.None);

        /// <summary>Identifies the <see cref="FontFamily"/> bindable property.</summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SchedulerTextStyle), null);

        /// <summary>Gets or sets the text colour.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        /// <summary>Gets or sets the font size; -1 takes the size of the place the text is in.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }

        /// <summary>Gets or sets the font attributes.</summary>
        public FontAttributes FontAttributes
        {
            get => (FontAttributes)this.GetValue(FontAttributesProperty);
            set => this.SetValue(FontAttributesProperty, value);
        }

        /// <summary>Gets or sets the font family.</summary>
        public string? FontFamily
        {
            get => (string?)this.GetValue(FontFamilyProperty);
            set => this.SetValue(FontFamilyProperty, value);
        }
    }

    /// <summary>
    /// The header above (or beside) each date column of a view: formats, styles and height.
    /// </summary>
    public class SchedulerViewHeaderSettings : Element
    {
        /// <summary>Identifies the <see cref="DayFormat"/> bindable property.</summary>
        public static readonly BindableProperty DayFormatProperty =
            BindableProperty.Create(nameof(DayFormat), typeof(string), typeof(SchedulerViewHeaderSettings), "ddd");

        /// <summary>Identifies the <see cref="DateTextStyle"/> bindable property.</summary>
        public static readonly BindableProperty DateTextStyleProperty =
            BindableProperty.Create(nameof(DateTextStyle), typeof(SchedulerTextStyle), typeof(SchedulerViewHeaderSettings), null, propertyChanged: SchedulerViewHelper.OnChildElementChanged);

        /// <summary>Identifies the <see cref="DayTextStyle"/> bindable property.</summary>
        public static readonly BindableProperty DayTextStyleProperty =
            BindableProperty.Create(nameof(DayTextStyle), typeof(SchedulerTextStyle), typeof(SchedulerViewHeaderSettings), null, propertyChanged: SchedulerViewHelper.OnChildElementChanged);

        /// <summary>Identifies the <see cref="Height"/> bindable property.</summary>
        public static readonly BindableProperty HeightProperty =
            BindableProperty.Create(nameof(Height), typeof(double), typeof(SchedulerViewHeaderSettings), -1d);

        /// <summary>Gets or sets the format of the day name, such as "ddd".</summary>
        public string DayFormat
        {
            get => (string)this.GetValue(DayFormatProperty);
            set => this.SetValue(DayFormatProperty, value);
        }

        /// <summary>Gets or sets the style of the date number.</summary>
        public SchedulerTextStyle? DateTextStyle
        {
            get => (SchedulerTextStyle?)this.GetValue(DateTextStyleProperty);
            set => this.SetValue(DateTextStyleProperty, value);
        }

        /// <summary>Gets or sets the style of the day name.</summary>
        public SchedulerTextStyle? DayTextStyle
        {
            get => (SchedulerTextStyle?)this.GetValue(DayTextStyleProperty);
            set => this.SetValue(DayTextStyleProperty, value);
        }

        /// <summary>Gets or sets the header's height; -1 takes the view's default.</summary>
        public double Height
        {
            get => (double)this.GetValue(HeightProperty);
            set => this.SetValue(HeightProperty, value);
        }
    }
}
