// Stand-in for Syncfusion.Maui.Gauges: a radial gauge's axis. It keeps its range, look, pointers and
// annotations, keeps each pointer's value within its range, gives the value at an angle of its arc,
// and creates its labels when it joins a gauge and whenever its range or interval changes. Nothing
// is drawn.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A circular scale from <see cref="Minimum"/> to <see cref="Maximum"/> with its pointers.
    /// </summary>
    public class RadialAxis : Element
    {
        /// <summary>Identifies the <see cref="Minimum"/> bindable property.</summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(RadialAxis), 0d, propertyChanged: OnScaleChanged);

        /// <summary>Identifies the <see cref="Maximum"/> bindable property.</summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(RadialAxis), 100d, propertyChanged: OnScaleChanged);

        /// <summary>Identifies the <see cref="Interval"/> bindable property.</summary>
        public static readonly BindableProperty IntervalProperty =
            BindableProperty.Create(nameof(Interval), typeof(double), typeof(RadialAxis), double.NaN, propertyChanged: OnScaleChanged);

        /// <summary>Identifies the <see cref="ShowTicks"/> bindable property.</summary>
        public static readonly BindableProperty ShowTicksProperty =
            BindableProperty.Create(nameof(ShowTicks), typeof(bool), typeof(RadialAxis), true);

        /// <summary>Identifies the <see cref="EnableLoadingAnimation"/> bindable property.</summary>
        public static readonly BindableProperty EnableLoadingAnimationProperty =
            BindableProperty.Create(nameof(EnableLoadingAnimation), typeof(bool), typeof(RadialAxis), false);

        /// <summary>Identifies the <see cref="AxisLineStyle"/> bindable property.</summary>
        public static readonly BindableProperty AxisLineStyleProperty =
            BindableProperty.Create(nameof(AxisLineStyle), typeof(RadialLineStyle), typeof(RadialAxis), null, defaultValueCreator: bindable => new RadialLineStyle());

        /// <summary>Identifies the <see cref="ShowLabels"/> bindable property.</summary>
        public static readonly BindableProperty ShowLabelsProperty =
            BindableProperty.Create(nameof(ShowLabels), typeof(bool), typeof(RadialAxis), true);

        /// <summary>Identifies the <see cref="StartAngle"/> bindable property.</summary>
        public static readonly BindableProperty StartAngleProperty =
            BindableProperty.Create(nameof(StartAngle), typeof(double), typeof(RadialAxis), 135d);

        /// <summary>Identifies the <see cref="EndAngle"/> bindable property.</summary>
        public static readonly BindableProperty EndAngleProperty =
            BindableProperty.Create(nameof(EndAngle), typeof(double), typeof(RadialAxis), 45d);

        /// <summary>Identifies the <see cref="RadiusFactor"/> bindable property.</summary>
        public static readonly BindableProperty RadiusFactorProperty =
            BindableProperty.Create(nameof(RadiusFactor), typeof(double), typeof(RadialAxis), 0.95d);

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialAxis"/> class.
        /// </summary>
        public RadialAxis()
        {
            this.Pointers = GaugeChildren.Create<RadialPointer>(this, pointer => pointer.CoerceValue(RadialPointer.ValueProperty));
            this.Annotations = GaugeChildren.Create<GaugeAnnotation>(this);
        }

        /// <summary>Gets or sets the axis's first value.</summary>
        public double Minimum
        {
            get => (double)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>Gets or sets the axis's last value.</summary>
        public double Maximum
        {
            get => (double)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>Gets or sets the step between labels; when not set, the axis picks one.</summary>
        public double Interval
        {
            get => (double)this.GetValue(IntervalProperty);
            set => this.SetValue(IntervalProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether ticks are shown.</summary>
        public bool ShowTicks
        {
            get => (bool)this.GetValue(ShowTicksProperty);
            set => this.SetValue(ShowTicksProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the axis is animated as it loads.</summary>
        public bool EnableLoadingAnimation
        {
            get => (bool)this.GetValue(EnableLoadingAnimationProperty);
            set => this.SetValue(EnableLoadingAnimationProperty, value);
        }

        /// <summary>Gets or sets the look of the axis line.</summary>
        public RadialLineStyle AxisLineStyle
        {
            get => (RadialLineStyle)this.GetValue(AxisLineStyleProperty);
            set => this.SetValue(AxisLineStyleProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether labels are shown.</summary>
        public bool ShowLabels
        {
            get => (bool)this.GetValue(ShowLabelsProperty);
            set => this.SetValue(ShowLabelsProperty, value);
        }

        /// <summary>Gets or sets the angle, clockwise from three o'clock in degrees, where the axis starts.</summary>
        public double StartAngle
        {
            get => (double)this.GetValue(StartAngleProperty);
            set => this.SetValue(StartAngleProperty, value);
        }

        /// <summary>Gets or sets the angle where the axis ends; the axis runs clockwise from its start, all the way round where the two are equal.</summary>
        public double EndAngle
        {
            get => (double)this.GetValue(EndAngleProperty);
            set => this.SetValue(EndAngleProperty, value);
        }

        /// <summary>Gets or sets the axis's radius as a share of half the gauge's smaller side.</summary>
        public double RadiusFactor
        {
            get => (double)this.GetValue(RadiusFactorProperty);
            set => this.SetValue(RadiusFactorProperty, value);
        }

        /// <summary>Gets the axis's pointers.</summary>
        public ObservableCollection<RadialPointer> Pointers { get; }

        /// <summary>Gets the views placed on the axis.</summary>
        public ObservableCollection<GaugeAnnotation> Annotations { get; }

        /// <summary>Gets the labels that the axis shows, as created last.</summary>
        public IReadOnlyList<GaugeLabelInfo> VisibleLabels { get; private set; } = Array.Empty<GaugeLabelInfo>();

        /// <summary>
        /// Gives the labels to show: by default one at the minimum and at every interval.
        /// </summary>
        /// <returns>The labels.</returns>
        public virtual List<GaugeLabelInfo> GenerateVisibleLabels()
        {
            return GaugeLabelInfo.Generate(this.Minimum, this.Maximum, this.Interval);
        }

        /// <summary>
        /// Keeps a value within the axis's range.
        /// </summary>
        internal double Clamp(double value) => Math.Min(Math.Max(value, this.Minimum), this.Maximum);

        /// <summary>
        /// Gets the angle, clockwise from three o'clock in degrees, at which a value lies on the arc.
        /// </summary>
        internal double AngleOf(double value) => this.StartAngle + ((value - this.Minimum) / (this.Maximum - this.Minimum) * this.Sweep);

        /// <summary>
        /// Gets the value at an angle of the arc; an angle in the gap between the arc's ends gives
        /// the nearer end.
        /// </summary>
        internal double ValueAt(double angle)
        {
            var along = (((angle - this.StartAngle) % 360) + 360) % 360;
            if (along > this.Sweep)
            {
                along = along - this.Sweep < 360 - along ? this.Sweep : 0;
            }

            return this.Minimum + (along / this.Sweep * (this.Maximum - this.Minimum));
        }

        // The arc's length in degrees, clockwise from its start: all the way round where its ends meet.
        private double Sweep
        {
            get
            {
                var sweep = (((this.EndAngle - this.StartAngle) % 360) + 360) % 360;
                return sweep > 0 ? sweep : 360;
            }
        }

        /// <inheritdoc/>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (this.Parent != null)
            {
                this.VisibleLabels = this.GenerateVisibleLabels();
            }
        }

        private static void OnScaleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var axis = (RadialAxis)bindable;
            foreach (var pointer in axis.Pointers)
            {
                pointer.CoerceValue(RadialPointer.ValueProperty);
            }

            if (axis.Parent != null)
            {
                axis.VisibleLabels = axis.GenerateVisibleLabels();
            }
        }
    }
}
