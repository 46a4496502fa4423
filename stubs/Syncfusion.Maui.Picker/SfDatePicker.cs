// Stand-in for Syncfusion.Maui.Picker: the date picker. Its selected date, as the host or a test
// picks it, is kept within its minimum and maximum dates, and may be cleared. Nothing is drawn.
namespace Syncfusion.Maui.Picker
{
    /// <summary>
    /// A picker of a date from day, month and year columns.
    /// </summary>
    public class SfDatePicker : PickerBase
    {
        /// <summary>Identifies the <see cref="SelectedDate"/> bindable property.</summary>
        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(SfDatePicker), null, BindingMode.TwoWay, coerceValue: CoerceSelectedDate, defaultValueCreator: bindable => DateTime.Today);

        /// <summary>Identifies the <see cref="MinimumDate"/> bindable property.</summary>
        public static readonly BindableProperty MinimumDateProperty =
            BindableProperty.Create(nameof(MinimumDate), typeof(DateTime), typeof(SfDatePicker), new DateTime(1900, 1, 1), propertyChanged: OnLimitChanged);

        /// <summary>Identifies the <see cref="MaximumDate"/> bindable property.</summary>
        public static readonly BindableProperty MaximumDateProperty =
            BindableProperty.Create(nameof(MaximumDate), typeof(DateTime), typeof(SfDatePicker), new DateTime(2100, 12, 31), propertyChanged: OnLimitChanged);

        /// <summary>Identifies the <see cref="Format"/> bindable property.</summary>
        public static readonly BindableProperty FormatProperty =
            BindableProperty.Create(nameof(Format), typeof(DatePickerFormat), typeof(SfDatePicker), DatePickerFormat.Default);

        /// <summary>Gets or sets the selected date; null when the selection is cleared.</summary>
        public DateTime? SelectedDate
        {
            get => (DateTime?)this.GetValue(SelectedDateProperty);
            set => this.SetValue(SelectedDateProperty, value);
        }

        /// <summary>Gets or sets the first date that can be picked.</summary>
        public DateTime MinimumDate
        {
            get => (DateTime)this.GetValue(MinimumDateProperty);
            set => this.SetValue(MinimumDateProperty, value);
        }

        /// <summary>Gets or sets the last date that can be picked.</summary>
        public DateTime MaximumDate
        {
            get => (DateTime)this.GetValue(MaximumDateProperty);
            set => this.SetValue(MaximumDateProperty, value);
        }

        /// <summary>Gets or sets the order and form of the columns.</summary>
        public DatePickerFormat Format
        {
            get => (DatePickerFormat)this.GetValue(FormatProperty);
            set => this.SetValue(FormatProperty, value);
        }

        private static object? CoerceSelectedDate(BindableObject bindable, object? value)
        {
            var picker = (SfDatePicker)bindable;
            return value is DateTime date ? (date < picker.MinimumDate ? picker.MinimumDate : date > picker.MaximumDate ? picker.MaximumDate : date) : null;
        }

        private static void OnLimitChanged(BindableObject bindable, object oldValue, object newValue)
        {
            bindable.SetValue(SelectedDateProperty, bindable.GetValue(SelectedDateProperty));
        }
    }
}
