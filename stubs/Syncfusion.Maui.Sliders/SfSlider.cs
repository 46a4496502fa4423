// Stand-in for Syncfusion.Maui.Sliders: a slider. It keeps its range, tooltip, labels and settings,
// and its value, which is kept within the range (on a step, where a step size is set) and goes back
// to a two-way binding's source. Nothing is drawn.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// A slider that picks a value between <see cref="Minimum"/> and <see cref="Maximum"/>.
    /// </summary>
    public class SfSlider : View
    {
        /// <summary>Identifies the <see cref="Minimum"/> bindable property.</summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfSlider), 0d, propertyChanged: OnRangeChanged);

        /// <summary>Identifies the <see cref="Maximum"/> bindable property.</summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfSlider), 1d, propertyChanged: OnRangeChanged);

        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfSlider), 0d, BindingMode.TwoWay, coerceValue: (bindable, value) => ((SfSlider)bindable).Clamp((double)value));

        /// <summary>Identifies the <see cref="EnableDeferredUpdate"/> bindable property.</summary>
        public static readonly BindableProperty EnableDeferredUpdateProperty =
            BindableProperty.Create(nameof(EnableDeferredUpdate), typeof(bool), typeof(SfSlider), false);

        /// <summary>Identifies the <see cref="DeferredUpdateDelay"/> bindable property.</summary>
        public static readonly BindableProperty DeferredUpdateDelayProperty =
            BindableProperty.Create(nameof(DeferredUpdateDelay), typeof(int), typeof(SfSlider), 500);

        /// <summary>Identifies the <see cref="Tooltip"/> bindable property.</summary>
        public static readonly BindableProperty TooltipProperty =
            BindableProperty.Create(nameof(Tooltip), typeof(SliderTooltip), typeof(SfSlider), null);

        /// <summary>Identifies the <see cref="Interval"/> bindable property.</summary>
        public static readonly BindableProperty IntervalProperty =
            BindableProperty.Create(nameof(Interval), typeof(double), typeof(SfSlider), 0d);

        /// <summary>Identifies the <see cref="ShowLabels"/> bindable property.</summary>
        public static readonly BindableProperty ShowLabelsProperty =
            BindableProperty.Create(nameof(ShowLabels), typeof(bool), typeof(SfSlider), false);

        /// <summary>Identifies the <see cref="TrackExtent"/> bindable property.</summary>
        public static readonly BindableProperty TrackExtentProperty =
            BindableProperty.Create(nameof(TrackExtent), typeof(double), typeof(SfSlider), 0d);

        /// <summary>Identifies the <see cref="StepSize"/> bindable property.</summary>
        public static readonly BindableProperty StepSizeProperty =
            BindableProperty.Create(nameof(StepSize), typeof(double), typeof(SfSlider), 0d, propertyChanged: OnRangeChanged);

        /// <summary>Identifies the <see cref="LabelStyle"/> bindable property.</summary>
        public static readonly BindableProperty LabelStyleProperty =
            BindableProperty.Create(nameof(LabelStyle), typeof(SliderLabelStyle), typeof(SfSlider), null);

        /// <summary>Gets or sets the slider's first value.</summary>
        public double Minimum
        {
            get => (double)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>Gets or sets the slider's last value.</summary>
        public double Maximum
        {
            get => (double)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>Gets or sets the picked value, kept within the range.</summary>
        public double Value
        {
            get => (double)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a drag updates the value only after a pause.</summary>
        public bool EnableDeferredUpdate
        {
            get => (bool)this.GetValue(EnableDeferredUpdateProperty);
            set => this.SetValue(EnableDeferredUpdateProperty, value);
        }

        /// <summary>Gets or sets the pause, in milliseconds, of a deferred update.</summary>
        public int DeferredUpdateDelay
        {
            get => (int)this.GetValue(DeferredUpdateDelayProperty);
            set => this.SetValue(DeferredUpdateDelayProperty, value);
        }

        /// <summary>Gets or sets the tooltip that shows the value while it is dragged.</summary>
        public SliderTooltip Tooltip
        {
            get => (SliderTooltip)this.GetValue(TooltipProperty);
            set => this.SetValue(TooltipProperty, value);
        }

        /// <summary>Gets or sets the distance between the labels of the track.</summary>
        public double Interval
        {
            get => (double)this.GetValue(IntervalProperty);
            set => this.SetValue(IntervalProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the track's labels are shown.</summary>
        public bool ShowLabels
        {
            get => (bool)this.GetValue(ShowLabelsProperty);
            set => this.SetValue(ShowLabelsProperty, value);
        }

        /// <summary>Gets or sets how far the track reaches past its ends.</summary>
        public double TrackExtent
        {
            get => (double)this.GetValue(TrackExtentProperty);
            set => this.SetValue(TrackExtentProperty, value);
        }

        /// <summary>Gets or sets the step the value moves by; 0 lets it move freely.</summary>
        public double StepSize
        {
            get => (double)this.GetValue(StepSizeProperty);
            set => this.SetValue(StepSizeProperty, value);
        }

        /// <summary>Gets or sets the look of the track's labels.</summary>
        public SliderLabelStyle? LabelStyle
        {
            get => (SliderLabelStyle?)this.GetValue(LabelStyleProperty);
            set => this.SetValue(LabelStyleProperty, value);
        }

        private double Clamp(double value)
        {
            if (this.StepSize > 0)
            {
                value = this.Minimum + (Math.Round((value - this.Minimum) / this.StepSize) * this.StepSize);
            }

            return Math.Min(Math.Max(value, this.Minimum), this.Maximum);
        }

        private static void OnRangeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var slider = (SfSlider)bindable;
            slider.Value = slider.Clamp(slider.Value);
        }
    }
}
