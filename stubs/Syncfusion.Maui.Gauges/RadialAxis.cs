// Stand-in for Syncfusion.Maui.Gauges: a radial gauge's axis. It keeps its range, look and pointers,
// keeps each pointer's value within its range, and creates its labels when it joins a gauge and
// whenever its range or interval changes. Nothing is drawn.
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

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialAxis"/> class.
        /// </summary>
        public RadialAxis()
        {
            this.Pointers = GaugeChildren.Create<RadialPointer>(this, pointer => pointer.Value = this.Clamp(pointer.Value));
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

        /// <summary>Gets the axis's pointers.</summary>
        public ObservableCollection<RadialPointer> Pointers { get; }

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
                pointer.Value = axis.Clamp(pointer.Value);
            }

            if (axis.Parent != null)
            {
                axis.VisibleLabels = axis.GenerateVisibleLabels();
            }
        }
    }
}
