// Stand-in for Syncfusion.Maui.Picker: the date-time picker. It keeps the date and time picked, as
// the host or a test picks them, which may be cleared, and the form of its date and time columns.
// Nothing is drawn.
namespace Syncfusion.Maui.Picker
{
    /// <summary>
    /// A picker of a date and a time, from date columns and time columns.
    /// </summary>
    public class SfDateTimePicker : PickerBase
    {
        /// <summary>Identifies the <see cref="SelectedDate"/> bindable property.</summary>
        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(SfDateTimePicker), null, BindingMode.TwoWay, defaultValueCreator: bindable => DateTime.Now);

        /// <summary>Identifies the <see cref="DateFormat"/> bindable property.</summary>
        public static readonly BindableProperty DateFormatProperty =
            BindableProperty.Create(nameof(DateFormat), typeof(DatePickerFormat), typeof(SfDateTimePicker), DatePickerFormat.Default);

        /// <summary>Identifies the <see cref="TimeFormat"/> bindable property.</summary>
        public static readonly BindableProperty TimeFormatProperty =
            BindableProperty.Create(nameof(TimeFormat), typeof(PickerTimeFormat), typeof(SfDateTimePicker), PickerTimeFormat.Default);

        /// <summary>Gets or sets the selected date and time; null when the selection is cleared.</summary>
        public DateTime? SelectedDate
        {
            get => (DateTime?)this.GetValue(SelectedDateProperty);
            set => this.SetValue(SelectedDateProperty, value);
        }

        /// <summary>Gets or sets the order and form of the date columns.</summary>
        public DatePickerFormat DateFormat
        {
            get => (DatePickerFormat)this.GetValue(DateFormatProperty);
            set => this.SetValue(DateFormatProperty, value);
        }

        /// <summary>Gets or sets the form of the time columns.</summary>
        public PickerTimeFormat TimeFormat
        {
            get => (PickerTimeFormat)this.GetValue(TimeFormatProperty);
            set => this.SetValue(TimeFormatProperty, value);
        }
    }
}
