// Stand-in for Syncfusion.Maui.Sliders: a slider of dates with one thumb. Its value is kept within
// its range and on its step duration, and goes back to a two-way binding's source; its labels are
// the dates at each interval of its interval type, in its date format. Nothing is drawn.
using System.Globalization;

namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// A slider that picks a date between <see cref="Minimum"/> and <see cref="Maximum"/>.
    /// </summary>
    public class SfDateTimeSlider : SliderBase
    {
        /// <summary>Identifies the <see cref="Minimum"/> bindable property.</summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(DateTime), typeof(SfDateTimeSlider), new DateTime(2000, 1, 1));

        /// <summary>Identifies the <see cref="Maximum"/> bindable property.</summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(DateTime), typeof(SfDateTimeSlider), new DateTime(2001, 1, 1));

        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(DateTime), typeof(SfDateTimeSlider), new DateTime(2000, 1, 1), BindingMode.TwoWay, coerceValue: (bindable, value) => ((SliderBase)bindable).CoerceThumb(ValueProperty, value));

        /// <summary>Identifies the <see cref="IntervalType"/> bindable property.</summary>
        public static readonly BindableProperty IntervalTypeProperty =
            BindableProperty.Create(nameof(IntervalType), typeof(SliderDateIntervalType), typeof(SfDateTimeSlider), SliderDateIntervalType.Years);

        /// <summary>Identifies the <see cref="DateFormat"/> bindable property.</summary>
        public static readonly BindableProperty DateFormatProperty =
            BindableProperty.Create(nameof(DateFormat), typeof(string), typeof(SfDateTimeSlider), "d");

        /// <summary>Identifies the <see cref="StepDuration"/> bindable property.</summary>
        public static readonly BindableProperty StepDurationProperty =
            BindableProperty.Create(nameof(StepDuration), typeof(SliderStepDuration), typeof(SfDateTimeSlider), null);

        private static readonly BindableProperty[] Thumbs = { ValueProperty };

        /// <summary>Gets or sets the first date of the range.</summary>
        public DateTime Minimum
        {
            get => (DateTime)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>Gets or sets the last date of the range.</summary>
        public DateTime Maximum
        {
            get => (DateTime)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>Gets or sets the picked date, kept within the range and on the step.</summary>
        public DateTime Value
        {
            get => (DateTime)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets the unit of the <see cref="SliderBase.Interval"/>.</summary>
        public SliderDateIntervalType IntervalType
        {
            get => (SliderDateIntervalType)this.GetValue(IntervalTypeProperty);
            set => this.SetValue(IntervalTypeProperty, value);
        }

        /// <summary>Gets or sets the format of the labels' dates, such as "yyyy".</summary>
        public string DateFormat
        {
            get => (string)this.GetValue(DateFormatProperty);
            set => this.SetValue(DateFormatProperty, value);
        }

        /// <summary>Gets or sets the step the value moves by from the minimum; none lets it move freely.</summary>
        public SliderStepDuration StepDuration
        {
            get => (SliderStepDuration)this.GetValue(StepDurationProperty);
            set => this.SetValue(StepDurationProperty, value);
        }

        /// <inheritdoc/>
        internal override BindableProperty[] ThumbProperties => Thumbs;

        /// <inheritdoc/>
        internal override double ToFraction(object value) => SliderScale.Fraction((DateTime)value, this.Minimum, this.Maximum);

        /// <inheritdoc/>
        internal override object FromFraction(double fraction) => SliderScale.At(fraction, this.Minimum, this.Maximum);

        /// <inheritdoc/>
        internal override object Coerce(object value) => SliderScale.Snap((DateTime)value, this.Minimum, this.Maximum, this.StepDuration);

        /// <inheritdoc/>
        internal override IEnumerable<object> IntervalValues() => SliderScale.Points(this.Minimum, this.Maximum, this.Interval, this.IntervalType);

        /// <inheritdoc/>
        internal override string Format(object value) => ((DateTime)value).ToString(this.DateFormat, CultureInfo.CurrentCulture);
    }
}
