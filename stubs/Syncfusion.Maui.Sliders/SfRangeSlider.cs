// Stand-in for Syncfusion.Maui.Sliders: a slider of numbers with two thumbs. The range's start and
// end are kept within the slider's range, on its step size and in order, and go back to two-way
// bindings' sources; its labels are its interval's numbers in its number format. Nothing is drawn.
using System.Globalization;

namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// A slider that picks a range of numbers between <see cref="Minimum"/> and <see cref="Maximum"/>.
    /// </summary>
    public class SfRangeSlider : SliderBase
    {
        /// <summary>Identifies the <see cref="Minimum"/> bindable property.</summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfRangeSlider), 0d);

        /// <summary>Identifies the <see cref="Maximum"/> bindable property.</summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfRangeSlider), 1d);

        /// <summary>Identifies the <see cref="RangeStart"/> bindable property.</summary>
        public static readonly BindableProperty RangeStartProperty =
            BindableProperty.Create(nameof(RangeStart), typeof(double), typeof(SfRangeSlider), 0d, BindingMode.TwoWay, propertyChanged: OnThumbChanged, coerceValue: (bindable, value) => ((SliderBase)bindable).CoerceThumb(RangeStartProperty, value));

        /// <summary>Identifies the <see cref="RangeEnd"/> bindable property.</summary>
        public static readonly BindableProperty RangeEndProperty =
            BindableProperty.Create(nameof(RangeEnd), typeof(double), typeof(SfRangeSlider), 1d, BindingMode.TwoWay, propertyChanged: OnThumbChanged, coerceValue: (bindable, value) => ((SliderBase)bindable).CoerceThumb(RangeEndProperty, value));

        /// <summary>Identifies the <see cref="StepSize"/> bindable property.</summary>
        public static readonly BindableProperty StepSizeProperty =
            BindableProperty.Create(nameof(StepSize), typeof(double), typeof(SfRangeSlider), 0d);

        /// <summary>Identifies the <see cref="NumberFormat"/> bindable property.</summary>
        public static readonly BindableProperty NumberFormatProperty =
            BindableProperty.Create(nameof(NumberFormat), typeof(string), typeof(SfRangeSlider), string.Empty);

        /// <summary>Identifies the <see cref="StartThumbIcon"/> bindable property.</summary>
        public static readonly BindableProperty StartThumbIconProperty =
            BindableProperty.Create(nameof(StartThumbIcon), typeof(View), typeof(SfRangeSlider), null, propertyChanged: OnChildViewChanged);

        /// <summary>Identifies the <see cref="EndThumbIcon"/> bindable property.</summary>
        public static readonly BindableProperty EndThumbIconProperty =
            BindableProperty.Create(nameof(EndThumbIcon), typeof(View), typeof(SfRangeSlider), null, propertyChanged: OnChildViewChanged);

        private static readonly BindableProperty[] Thumbs = { RangeStartProperty, RangeEndProperty };

        /// <summary>Gets or sets the first number of the slider.</summary>
        public double Minimum
        {
            get => (double)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>Gets or sets the last number of the slider.</summary>
        public double Maximum
        {
            get => (double)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>Gets or sets the start of the picked range, kept within the slider and not past its end.</summary>
        public double RangeStart
        {
            get => (double)this.GetValue(RangeStartProperty);
            set => this.SetValue(RangeStartProperty, value);
        }

        /// <summary>Gets or sets the end of the picked range, kept within the slider and not before its start.</summary>
        public double RangeEnd
        {
            get => (double)this.GetValue(RangeEndProperty);
            set => this.SetValue(RangeEndProperty, value);
        }

        /// <summary>Gets or sets the step the thumbs move by from the minimum; 0 lets them move freely.</summary>
        public double StepSize
        {
            get => (double)this.GetValue(StepSizeProperty);
            set => this.SetValue(StepSizeProperty, value);
        }

        /// <summary>Gets or sets the format of the labels' numbers, such as "#0".</summary>
        public string NumberFormat
        {
            get => (string)this.GetValue(NumberFormatProperty);
            set => this.SetValue(NumberFormatProperty, value);
        }

        /// <summary>Gets or sets the view shown on the start thumb.</summary>
        public View StartThumbIcon
        {
            get => (View)this.GetValue(StartThumbIconProperty);
            set => this.SetValue(StartThumbIconProperty, value);
        }

        /// <summary>Gets or sets the view shown on the end thumb.</summary>
        public View EndThumbIcon
        {
            get => (View)this.GetValue(EndThumbIconProperty);
            set => this.SetValue(EndThumbIconProperty, value);
        }

        /// <inheritdoc/>
        internal override BindableProperty[] ThumbProperties => Thumbs;

        /// <inheritdoc/>
        internal override double ToFraction(object value) => SliderScale.Fraction((double)value, this.Minimum, this.Maximum);

        /// <inheritdoc/>
        internal override object FromFraction(double fraction) => SliderScale.At(fraction, this.Minimum, this.Maximum);

        /// <inheritdoc/>
        internal override object Coerce(object value) => SliderScale.Snap((double)value, this.Minimum, this.Maximum, this.StepSize);

        /// <inheritdoc/>
        internal override IEnumerable<object> IntervalValues() => SliderScale.Points(this.Minimum, this.Maximum, this.Interval);

        /// <inheritdoc/>
        internal override string Format(object value) => ((double)value).ToString(this.NumberFormat, CultureInfo.CurrentCulture);
    }
}
