// Stand-in for Syncfusion.Maui.Sliders: a slider of numbers with one thumb. Its value is kept within
// its range and on its step size, and goes back to a two-way binding's source; its labels are its
// interval's numbers in its number format. Nothing is drawn.
using System.Globalization;

namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// A slider that picks a number between <see cref="Minimum"/> and <see cref="Maximum"/>.
    /// </summary>
    public class SfSlider : SliderBase
    {
        /// <summary>Identifies the <see cref="Minimum"/> bindable property.</summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfSlider), 0d);

        /// <summary>Identifies the <see cref="Maximum"/> bindable property.</summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfSlider), 1d);

        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfSlider), 0d, BindingMode.TwoWay, coerceValue: (bindable, value) => ((SliderBase)bindable).CoerceThumb(ValueProperty, value));

        /// <summary>Identifies the <see cref="StepSize"/> bindable property.</summary>
        public static readonly BindableProperty StepSizeProperty =
            BindableProperty.Create(nameof(StepSize), typeof(double), typeof(SfSlider), 0d);

        /// <summary>Identifies the <see cref="NumberFormat"/> bindable property.</summary>
        public static readonly BindableProperty NumberFormatProperty =
            BindableProperty.Create(nameof(NumberFormat), typeof(string), typeof(SfSlider), string.Empty);

        /// <summary>Identifies the <see cref="ThumbIcon"/> bindable property.</summary>
        public static readonly BindableProperty ThumbIconProperty =
            BindableProperty.Create(nameof(ThumbIcon), typeof(View), typeof(SfSlider), null, propertyChanged: OnChildViewChanged);

        /// <summary>Identifies the <see cref="TrackExtent"/> bindable property.</summary>
        public static readonly BindableProperty TrackExtentProperty =
            BindableProperty.Create(nameof(TrackExtent), typeof(double), typeof(SfSlider), 0d);

        private static readonly BindableProperty[] Thumbs = { ValueProperty };

        /// <summary>Gets or sets the first number of the range.</summary>
        public double Minimum
        {
            get => (double)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>Gets or sets the last number of the range.</summary>
        public double Maximum
        {
            get => (double)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>Gets or sets the picked number, kept within the range and on the step.</summary>
        public double Value
        {
            get => (double)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets the step the value moves by from the minimum; 0 lets it move freely.</summary>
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

        /// <summary>Gets or sets the view shown on the thumb.</summary>
        public View ThumbIcon
        {
            get => (View)this.GetValue(ThumbIconProperty);
            set => this.SetValue(ThumbIconProperty, value);
        }

        /// <summary>Gets or sets how far the track reaches past its ends.</summary>
        public double TrackExtent
        {
            get => (double)this.GetValue(TrackExtentProperty);
            set => this.SetValue(TrackExtentProperty, value);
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
