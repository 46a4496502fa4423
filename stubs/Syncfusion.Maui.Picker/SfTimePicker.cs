// Stand-in for Syncfusion.Maui.Picker: the time picker. Its selected time, as the host or a test
// picks it, is kept within its minimum and maximum times, and may be cleared. Nothing is drawn.
namespace Syncfusion.Maui.Picker
{
    /// <summary>
    /// A picker of a time of day from hour, minute and second columns.
    /// </summary>
    public class SfTimePicker : PickerBase
    {
        /// <summary>Identifies the <see cref="SelectedTime"/> bindable property.</summary>
        public static readonly BindableProperty SelectedTimeProperty =
            BindableProperty.Create(nameof(SelectedTime), typeof(TimeSpan?), typeof(SfTimePicker), null, BindingMode.TwoWay, coerceValue: CoerceSelectedTime, defaultValueCreator: bindable => DateTime.Now.TimeOfDay);

        /// <summary>Identifies the <see cref="MinimumTime"/> bindable property.</summary>
        public static readonly BindableProperty MinimumTimeProperty =
            BindableProperty.Create(nameof(MinimumTime), typeof(TimeSpan), typeof(SfTimePicker), TimeSpan.Zero, propertyChanged: OnLimitChanged);

        /// <summary>Identifies the <see cref="MaximumTime"/> bindable property.</summary>
        public static readonly BindableProperty MaximumTimeProperty =
            BindableProperty.Create(nameof(MaximumTime), typeof(TimeSpan), typeof(SfTimePicker), new TimeSpan(23, 59, 59), propertyChanged: OnLimitChanged);

        /// <summary>Identifies the <see cref="Format"/> bindable property.</summary>
        public static readonly BindableProperty FormatProperty =
            BindableProperty.Create(nameof(Format), typeof(PickerTimeFormat), typeof(SfTimePicker), PickerTimeFormat.Default);

        /// <summary>Gets or sets the selected time; null when the selection is cleared.</summary>
        public TimeSpan? SelectedTime
        {
            get => (TimeSpan?)this.GetValue(SelectedTimeProperty);
            set => this.SetValue(SelectedTimeProperty, value);
        }

        /// <summary>Gets or sets the earliest time that can be picked.</summary>
        public TimeSpan MinimumTime
        {
            get => (TimeSpan)this.GetValue(MinimumTimeProperty);
            set => this.SetValue(MinimumTimeProperty, value);
        }

        /// <summary>Gets or sets the latest time that can be picked.</summary>
        public TimeSpan MaximumTime
        {
            get => (TimeSpan)this.GetValue(MaximumTimeProperty);
            set => this.SetValue(MaximumTimeProperty, value);
        }

        /// <summary>Gets or sets the form of the columns.</summary>
        public PickerTimeFormat Format
        {
            get => (PickerTimeFormat)this.GetValue(FormatProperty);
            set => this.SetValue(FormatProperty, value);
        }

        private static object? CoerceSelectedTime(BindableObject bindable, object? value)
        {
            var picker = (SfTimePicker)bindable;
            return value is TimeSpan time ? (time < picker.MinimumTime ? picker.MinimumTime : time > picker.MaximumTime ? picker.MaximumTime : time) : null;
        }

        private static void OnLimitChanged(BindableObject bindable, object oldValue, object newValue)
        {
            bindable.SetValue(SelectedTimeProperty, bindable.GetValue(SelectedTimeProperty));
        }
    }
}
