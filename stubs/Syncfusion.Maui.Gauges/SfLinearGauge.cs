// Stand-in for Syncfusion.Maui.Gauges: a linear gauge. It keeps its axis settings, ranges and
// pointers, keeps each pointer's value within its range, and creates its labels (raising
// LabelCreated for each, so a handler may change the text) when it is placed in a view and whenever
// its range, interval or label visibility changes. Nothing is drawn.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A straight scale from <see cref="Minimum"/> to <see cref="Maximum"/> with its ranges and
    /// pointers.
    /// </summary>
    public class SfLinearGauge : View
    {
        /// <summary>Identifies the <see cref="Minimum"/> bindable property.</summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfLinearGauge), 0d, propertyChanged: OnScaleChanged);

        /// <summary>Identifies the <see cref="Maximum"/> bindable property.</summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfLinearGauge), 100d, propertyChanged: OnScaleChanged);

        /// <summary>Identifies the <see cref="Interval"/> bindable property.</summary>
        public static readonly BindableProperty IntervalProperty =
            BindableProperty.Create(nameof(Interval), typeof(double), typeof(SfLinearGauge), double.NaN, propertyChanged: OnScaleChanged);

        /// <summary>Identifies the <see cref="MinorTicksPerInterval"/> bindable property.</summary>
        public static readonly BindableProperty MinorTicksPerIntervalProperty =
            BindableProperty.Create(nameof(MinorTicksPerInterval), typeof(int), typeof(SfLinearGauge), 1);

        /// <summary>Identifies the <see cref="ShowLabels"/> bindable property.</summary>
        public static readonly BindableProperty ShowLabelsProperty =
            BindableProperty.Create(nameof(ShowLabels), typeof(bool), typeof(SfLinearGauge), true, propertyChanged: OnScaleChanged);

        /// <summary>Identifies the <see cref="ShowTicks"/> bindable property.</summary>
        public static readonly BindableProperty ShowTicksProperty =
            BindableProperty.Create(nameof(ShowTicks), typeof(bool), typeof(SfLinearGauge), true);

        /// <summary>Identifies the <see cref="ShowLine"/> bindable property.</summary>
        public static readonly BindableProperty ShowLineProperty =
            BindableProperty.Create(nameof(ShowLine), typeof(bool), typeof(SfLinearGauge), true);

        /// <summary>Identifies the <see cref="Orientation"/> bindable property.</summary>
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(GaugeOrientation), typeof(SfLinearGauge), GaugeOrientation.Horizontal);

        /// <summary>Identifies the <see cref="IsInversed"/> bindable property.</summary>
        public static readonly BindableProperty IsInversedProperty =
            BindableProperty.Create(nameof(IsInversed), typeof(bool), typeof(SfLinearGauge), false);

        /// <summary>Identifies the <see cref="IsMirrored"/> bindable property.</summary>
        public static readonly BindableProperty IsMirroredProperty =
            BindableProperty.Create(nameof(IsMirrored), typeof(bool), typeof(SfLinearGauge), false);

        /// <summary>Identifies the <see cref="TickPosition"/> bindable property.</summary>
        public static readonly BindableProperty TickPositionProperty =
            BindableProperty.Create(nameof(TickPosition), typeof(GaugeElementPosition), typeof(SfLinearGauge), GaugeElementPosition.Inside);

        /// <summary>Identifies the <see cref="TickOffset"/> bindable property.</summary>
        public static readonly BindableProperty TickOffsetProperty =
            BindableProperty.Create(nameof(TickOffset), typeof(double), typeof(SfLinearGauge), 0d);

        /// <summary>Identifies the <see cref="LabelPosition"/> bindable property.</summary>
        public static readonly BindableProperty LabelPositionProperty =
            BindableProperty.Create(nameof(LabelPosition), typeof(GaugeLabelsPosition), typeof(SfLinearGauge), GaugeLabelsPosition.Inside);

        /// <summary>Identifies the <see cref="LabelOffset"/> bindable property.</summary>
        public static readonly BindableProperty LabelOffsetProperty =
            BindableProperty.Create(nameof(LabelOffset), typeof(double), typeof(SfLinearGauge), 0d);

        /// <summary>Identifies the <see cref="LabelStyle"/> bindable property.</summary>
        public static readonly BindableProperty LabelStyleProperty =
            BindableProperty.Create(nameof(LabelStyle), typeof(GaugeLabelStyle), typeof(SfLinearGauge), null, defaultValueCreator: bindable => new GaugeLabelStyle());

        /// <summary>Identifies the <see cref="LineStyle"/> bindable property.</summary>
        public static readonly BindableProperty LineStyleProperty =
            BindableProperty.Create(nameof(LineStyle), typeof(LinearLineStyle), typeof(SfLinearGauge), null, defaultValueCreator: bindable => new LinearLineStyle());

        /// <summary>Identifies the <see cref="UseRangeColorForAxis"/> bindable property.</summary>
        public static readonly BindableProperty UseRangeColorForAxisProperty =
            BindableProperty.Create(nameof(UseRangeColorForAxis), typeof(bool), typeof(SfLinearGauge), false);

        /// <summary>Identifies the <see cref="EnableAxisAnimation"/> bindable property.</summary>
        public static readonly BindableProperty EnableAxisAnimationProperty =
            BindableProperty.Create(nameof(EnableAxisAnimation), typeof(bool), typeof(SfLinearGauge), false);

        /// <summary>Identifies the <see cref="EnableRangeAnimation"/> bindable property.</summary>
        public static readonly BindableProperty EnableRangeAnimationProperty =
            BindableProperty.Create(nameof(EnableRangeAnimation), typeof(bool), typeof(SfLinearGauge), false);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfLinearGauge"/> class.
        /// </summary>
        public SfLinearGauge()
        {
            this.Ranges = GaugeChildren.Create<LinearRange>(this);
            this.BarPointers = GaugeChildren.Create<BarPointer>(this, pointer => pointer.Value = this.Clamp(pointer.Value));
            this.MarkerPointers = GaugeChildren.Create<LinearMarkerPointer>(this, pointer => pointer.Value = this.Clamp(pointer.Value));
        }

        /// <summary>
        /// Occurs for each label as it is created; the handler may change its text.
        /// </summary>
        public event EventHandler<LabelCreatedEventArgs>? LabelCreated;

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

        /// <summary>Gets or sets the step between labels; when not set, the gauge picks one.</summary>
        public double Interval
        {
            get => (double)this.GetValue(IntervalProperty);
            set => this.SetValue(IntervalProperty, value);
        }

        /// <summary>Gets or sets how many minor ticks stand between two labels.</summary>
        public int MinorTicksPerInterval
        {
            get => (int)this.GetValue(MinorTicksPerIntervalProperty);
            set => this.SetValue(MinorTicksPerIntervalProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether labels are shown.</summary>
        public bool ShowLabels
        {
            get => (bool)this.GetValue(ShowLabelsProperty);
            set => this.SetValue(ShowLabelsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether ticks are shown.</summary>
        public bool ShowTicks
        {
            get => (bool)this.GetValue(ShowTicksProperty);
            set => this.SetValue(ShowTicksProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the axis line is shown.</summary>
        public bool ShowLine
        {
            get => (bool)this.GetValue(ShowLineProperty);
            set => this.SetValue(ShowLineProperty, value);
        }

        /// <summary>Gets or sets the direction of the axis.</summary>
        public GaugeOrientation Orientation
        {
            get => (GaugeOrientation)this.GetValue(OrientationProperty);
            set => this.SetValue(OrientationProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the axis runs from its maximum.</summary>
        public bool IsInversed
        {
            get => (bool)this.GetValue(IsInversedProperty);
            set => this.SetValue(IsInversedProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether ticks and labels change sides.</summary>
        public bool IsMirrored
        {
            get => (bool)this.GetValue(IsMirroredProperty);
            set => this.SetValue(IsMirroredProperty, value);
        }

        /// <summary>Gets or sets where the ticks stand.</summary>
        public GaugeElementPosition TickPosition
        {
            get => (GaugeElementPosition)this.GetValue(TickPositionProperty);
            set => this.SetValue(TickPositionProperty, value);
        }

        /// <summary>Gets or sets the ticks' distance from the line.</summary>
        public double TickOffset
        {
            get => (double)this.GetValue(TickOffsetProperty);
            set => this.SetValue(TickOffsetProperty, value);
        }

        /// <summary>Gets or sets where the labels stand.</summary>
        public GaugeLabelsPosition LabelPosition
        {
            get => (GaugeLabelsPosition)this.GetValue(LabelPositionProperty);
            set => this.SetValue(LabelPositionProperty, value);
        }

        /// <summary>Gets or sets the labels' distance from the line.</summary>
        public double LabelOffset
        {
            get => (double)this.GetValue(LabelOffsetProperty);
            set => this.SetValue(LabelOffsetProperty, value);
        }

        /// <summary>Gets or sets the look of the labels.</summary>
        public GaugeLabelStyle LabelStyle
        {
            get => (GaugeLabelStyle)this.GetValue(LabelStyleProperty);
            set => this.SetValue(LabelStyleProperty, value);
        }

        /// <summary>Gets or sets the look of the axis line.</summary>
        public LinearLineStyle LineStyle
        {
            get => (LinearLineStyle)this.GetValue(LineStyleProperty);
            set => this.SetValue(LineStyleProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the axis takes its ranges' colours.</summary>
        public bool UseRangeColorForAxis
        {
            get => (bool)this.GetValue(UseRangeColorForAxisProperty);
            set => this.SetValue(UseRangeColorForAxisProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the axis is animated as it loads.</summary>
        public bool EnableAxisAnimation
        {
            get => (bool)this.GetValue(EnableAxisAnimationProperty);
            set => this.SetValue(EnableAxisAnimationProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the ranges are animated as they load.</summary>
        public bool EnableRangeAnimation
        {
            get => (bool)this.GetValue(EnableRangeAnimationProperty);
            set => this.SetValue(EnableRangeAnimationProperty, value);
        }

        /// <summary>Gets the ranges along the axis.</summary>
        public ObservableCollection<LinearRange> Ranges { get; }

        /// <summary>Gets the bar pointers.</summary>
        public ObservableCollection<BarPointer> BarPointers { get; }

        /// <summary>Gets the marker pointers (shapes and content views).</summary>
        public ObservableCollection<LinearMarkerPointer> MarkerPointers { get; }

        /// <summary>Gets the labels that the gauge shows, as created last.</summary>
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
                this.CreateLabels();
            }
        }

        private static void OnScaleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var gauge = (SfLinearGauge)bindable;
            foreach (var pointer in gauge.BarPointers.Concat<LinearPointer>(gauge.MarkerPointers))
            {
                pointer.Value = gauge.Clamp(pointer.Value);
            }

            if (gauge.Parent != null)
            {
                gauge.CreateLabels();
            }
        }

        private void CreateLabels()
        {
            var labels = this.ShowLabels ? this.GenerateVisibleLabels() : new List<GaugeLabelInfo>();
            foreach (var label in labels)
            {
                var args = new LabelCreatedEventArgs { Text = label.Text };
                this.LabelCreated?.Invoke(this, args);
                label.Text = args.Text;
            }

            this.VisibleLabels = labels;
        }
    }
}
