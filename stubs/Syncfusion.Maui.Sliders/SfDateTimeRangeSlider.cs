// Stand-in for Syncfusion.Maui.Sliders: a slider of dates with two thumbs. The range's start and
// end are kept within the slider's range, on its step duration and in order, and go back to
// two-way bindings' sources; its labels are the dates at each interval of its interval type, in its
// date format. Nothing is drawn.
using System.Globalization;

namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// A slider that picks a range of dates between <see cref="Minimum"/> and <see cref="Maximum"/>.
    /// </summary>
    public class SfDateTimeRangeSlider : SliderBase
    {
        /// <summary>Identifies the <see cref="Minimum"/> bindable property.</summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(DateTime), typeof(SfDateTimeRangeSlider), new DateTime(2000, 1, 1));

        /// <summary>Identifies the <see cref="Maximum"/> bindable property.</summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(DateTime), typeof(SfDateTimeRangeSlider), new DateTime(2001, 1, 1));

        /// <summary>Identifies the <see cref="RangeStart"/> bindable property.</summary>
        public static readonly BindableProperty RangeStartProperty =
            BindableProperty.Create(nameof(RangeStart), typeof(DateTime), typeof(SfDateTimeRangeSlider), new DateTime(2000, 1, 1), BindingMode.TwoWay, propertyChanged: OnThumbChanged, coerceValue: (bindable, value) => ((SliderBase)bindable).CoerceThumb(RangeStartProperty, value));

        /// <summary>Identifies the <see cref="RangeEnd"/> bindable property.</summary>
        public static readonly BindableProperty RangeEndProperty =
            BindableProperty.Create(nameof(RangeEnd), typeof(DateTime), typeof(SfDateTimeRangeSlider), new DateTime(2001, 1, 1), BindingMode.TwoWay, propertyChanged: OnThumbChanged, coerceValue: (bindable, value) => ((SliderBase)bindable).CoerceThumb(RangeEndProperty, value));

        /// <summary>Identifies the <see cref="IntervalType"/> bindable property.</summary>
        public static readonly BindableProperty IntervalTypeProperty =
            BindableProperty.Create(nameof(IntervalType), typeof(SliderDateIntervalType), typeof(SfDateTimeRangeSlider), SliderDateIntervalType.Years);

        /// <summary>Identifies the <see cref="DateFormat"/> bindable property.</summary>
        public static readonly BindableProperty DateFormatProperty =
            BindableProperty.Create(nameof(DateFormat), typeof(string), typeof(SfDateTimeRangeSlider), "d");

        /// <summary>Identifies the <see cref="StepDuration"/> bindable property.</summary>
        public static readonly BindableProperty StepDurationProperty =
            BindableProperty.Create(nameof(StepDuration), typeof(SliderStepDuration), typeof(SfDateTimeRangeSlider), null);

        private static readonly BindableProperty[] Thumbs = { RangeStartProperty, RangeEndProperty };

        /// <summary>Gets or sets the first date of the slider.</summary>
        public DateTime Minimum
        {
            get => (DateTime)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>Gets or sets the last date of the slider.</summary>
        public DateTime Maximum
        {
            get => (DateTime)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>Gets or sets the start of the picked range, kept within the slider and not past its end.</summary>
        public DateTime RangeStart
        {
            get => (DateTime)this.GetValue(RangeStartProperty);
            set => this.SetValue(RangeStartProperty, value);
        }

        /// <summary>Gets or sets the end of the picked range, kept within the slider and not before its start.</summary>
        public DateTime RangeEnd
        {
            get => (DateTime)this.GetValue(RangeEndProperty);
            set => this.SetValue(RangeEndProperty, value);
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

        /// <summary>Gets or sets the step the thumbs move by from the minimum; none lets them move freely.</summary>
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
