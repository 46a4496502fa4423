// Stand-in for Syncfusion.Maui.Charts: the axes. They keep what the samples set and bind, and give
// the chart the range that their settings and the series' data span, by which the chart places a
// touch among the points.
using System.Globalization;

namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// How the labels at an axis' ends are drawn.
    /// </summary>
    public enum EdgeLabelsDrawingMode
    {
        /// <summary>Centred on their position.</summary>
        Center,

        /// <summary>Shifted inside the axis.</summary>
        Shift,

        /// <summary>Fitted inside the axis.</summary>
        Fit,
    }

    /// <summary>
    /// Whether the labels at an axis' ends are shown.
    /// </summary>
    public enum EdgeLabelsVisibilityMode
    {
        /// <summary>As the range gives them.</summary>
        Default,

        /// <summary>Always.</summary>
        Visible,
    }

    /// <summary>
    /// Where a category axis' labels sit.
    /// </summary>
    public enum LabelPlacement
    {
        /// <summary>On the ticks.</summary>
        OnTicks,

        /// <summary>Between the ticks.</summary>
        BetweenTicks,
    }

    /// <summary>
    /// The unit of a date-time axis' interval.
    /// </summary>
    public enum DateTimeIntervalType
    {
        /// <summary>Chosen from the range.</summary>
        Auto,

        /// <summary>Years.</summary>
        Years,

        /// <summary>Days.</summary>
        Days,
    }


    /// <summary>
    /// The base of the axes.
    /// </summary>
    public abstract class ChartAxis : Element
    {
        /// <summary>
        /// Identifies the <see cref="Title"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(ChartAxisTitle), typeof(ChartAxis), null);

        /// <summary>
        /// Identifies the <see cref="LabelStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelStyleProperty =
            BindableProperty.Create(nameof(LabelStyle), typeof(ChartAxisLabelStyle), typeof(ChartAxis), null);

        /// <summary>
        /// Identifies the <see cref="AxisLineStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AxisLineStyleProperty =
            BindableProperty.Create(nameof(AxisLineStyle), typeof(ChartLineStyle), typeof(ChartAxis), null);

        /// <summary>
        /// Identifies the <see cref="MajorTickStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MajorTickStyleProperty =
            BindableProperty.Create(nameof(MajorTickStyle), typeof(ChartAxisTickStyle), typeof(ChartAxis), null);

        /// <summary>
        /// Identifies the <see cref="MajorGridLineStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MajorGridLineStyleProperty =
            BindableProperty.Create(nameof(MajorGridLineStyle), typeof(ChartLineStyle), typeof(ChartAxis), null);

        /// <summary>
        /// Identifies the <see cref="ShowMajorGridLines"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowMajorGridLinesProperty =
            BindableProperty.Create(nameof(ShowMajorGridLines), typeof(bool), typeof(ChartAxis), true);

        /// <summary>
        /// Identifies the <see cref="EnableAutoIntervalOnZooming"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableAutoIntervalOnZoomingProperty =
            BindableProperty.Create(nameof(EnableAutoIntervalOnZooming), typeof(bool), typeof(ChartAxis), true);

        /// <summary>
        /// Identifies the <see cref="Interval"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IntervalProperty =
            BindableProperty.Create(nameof(Interval), typeof(double), typeof(ChartAxis), double.NaN);

        /// <summary>
        /// Identifies the <see cref="PlotOffsetStart"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlotOffsetStartProperty =
            BindableProperty.Create(nameof(PlotOffsetStart), typeof(double), typeof(ChartAxis), 0d);

        /// <summary>
        /// Identifies the <see cref="PlotOffsetEnd"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlotOffsetEndProperty =
            BindableProperty.Create(nameof(PlotOffsetEnd), typeof(double), typeof(ChartAxis), 0d);

        /// <summary>
        /// Identifies the <see cref="AxisLineOffset"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AxisLineOffsetProperty =
            BindableProperty.Create(nameof(AxisLineOffset), typeof(double), typeof(ChartAxis), 0d);

        /// <summary>
        /// Identifies the <see cref="EdgeLabelsDrawingMode"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EdgeLabelsDrawingModeProperty =
            BindableProperty.Create(nameof(EdgeLabelsDrawingMode), typeof(EdgeLabelsDrawingMode), typeof(ChartAxis), EdgeLabelsDrawingMode.Center);

        /// <summary>
        /// Identifies the <see cref="EdgeLabelsVisibilityMode"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EdgeLabelsVisibilityModeProperty =
            BindableProperty.Create(nameof(EdgeLabelsVisibilityMode), typeof(EdgeLabelsVisibilityMode), typeof(ChartAxis), EdgeLabelsVisibilityMode.Default);

        /// <summary>
        /// Identifies the <see cref="IsVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ChartAxis), true);

        /// <summary>
        /// Gets or sets the axis title.
        /// </summary>
        public ChartAxisTitle? Title
        {
            get => (ChartAxisTitle?)this.GetValue(TitleProperty);
            set => this.SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Gets or sets the look of the labels.
        /// </summary>
        public ChartAxisLabelStyle? LabelStyle
        {
            get => (ChartAxisLabelStyle?)this.GetValue(LabelStyleProperty);
            set => this.SetValue(LabelStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets the look of the axis line.
        /// </summary>
        public ChartLineStyle? AxisLineStyle
        {
            get => (ChartLineStyle?)this.GetValue(AxisLineStyleProperty);
            set => this.SetValue(AxisLineStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets the look of the major ticks.
        /// </summary>
        public ChartAxisTickStyle? MajorTickStyle
        {
            get => (ChartAxisTickStyle?)this.GetValue(MajorTickStyleProperty);
            set => this.SetValue(MajorTickStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets the look of the major grid lines.
        /// </summary>
        public ChartLineStyle? MajorGridLineStyle
        {
            get => (ChartLineStyle?)this.GetValue(MajorGridLineStyleProperty);
            set => this.SetValue(MajorGridLineStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether major grid lines are shown.
        /// </summary>
        public bool ShowMajorGridLines
        {
            get => (bool)this.GetValue(ShowMajorGridLinesProperty);
            set => this.SetValue(ShowMajorGridLinesProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the interval is worked out again when the range is zoomed.
        /// </summary>
        public bool EnableAutoIntervalOnZooming
        {
            get => (bool)this.GetValue(EnableAutoIntervalOnZoomingProperty);
            set => this.SetValue(EnableAutoIntervalOnZoomingProperty, value);
        }

        /// <summary>
        /// Gets or sets the interval between labels; not a number lets the range choose.
        /// </summary>
        public double Interval
        {
            get => (double)this.GetValue(IntervalProperty);
            set => this.SetValue(IntervalProperty, value);
        }

        /// <summary>
        /// Gets or sets the space before the first point.
        /// </summary>
        public double PlotOffsetStart
        {
            get => (double)this.GetValue(PlotOffsetStartProperty);
            set => this.SetValue(PlotOffsetStartProperty, value);
        }

        /// <summary>
        /// Gets or sets the space after the last point.
        /// </summary>
        public double PlotOffsetEnd
        {
            get => (double)this.GetValue(PlotOffsetEndProperty);
            set => this.SetValue(PlotOffsetEndProperty, value);
        }

        /// <summary>
        /// Gets or sets the space between the axis line and the plot.
        /// </summary>
        public double AxisLineOffset
        {
            get => (double)this.GetValue(AxisLineOffsetProperty);
            set => this.SetValue(AxisLineOffsetProperty, value);
        }

        /// <summary>
        /// Gets or sets how the labels at the ends are drawn.
        /// </summary>
        public EdgeLabelsDrawingMode EdgeLabelsDrawingMode
        {
            get => (EdgeLabelsDrawingMode)this.GetValue(EdgeLabelsDrawingModeProperty);
            set => this.SetValue(EdgeLabelsDrawingModeProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the labels at the ends are shown.
        /// </summary>
        public EdgeLabelsVisibilityMode EdgeLabelsVisibilityMode
        {
            get => (EdgeLabelsVisibilityMode)this.GetValue(EdgeLabelsVisibilityModeProperty);
            set => this.SetValue(EdgeLabelsVisibilityModeProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the axis is shown.
        /// </summary>
        public bool IsVisible
        {
            get => (bool)this.GetValue(IsVisibleProperty);
            set => this.SetValue(IsVisibleProperty, value);
        }

        /// <summary>
        /// Gets a point's value on the axis from its raw value.
        /// </summary>
        /// <param name="value">The raw value, as the series' binding path gives it.</param>
        /// <param name="index">The point's place in its series.</param>
        /// <returns>The value.</returns>
        internal virtual double ValueOf(object? value, int index) => Convert.ToDouble(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// Gets the range the axis shows: its own bounds where set, else the data's.
        /// </summary>
        /// <param name="dataMin">The smallest value of the data.</param>
        /// <param name="dataMax">The largest value of the data.</param>
        /// <param name="count">How many points the longest series has.</param>
        /// <returns>The start and end of the range.</returns>
        internal virtual (double Start, double End) RangeOf(double dataMin, double dataMax, int count) => (dataMin, dataMax);
    }

    /// <summary>
    /// The base of the axes whose range is a span of values.
    /// </summary>
    public abstract class RangeAxisBase : ChartAxis
    {
        /// <summary>
        /// Identifies the <see cref="ShowMinorGridLines"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowMinorGridLinesProperty =
            BindableProperty.Create(nameof(ShowMinorGridLines), typeof(bool), typeof(RangeAxisBase), true);

        /// <summary>
        /// Identifies the <see cref="MinorTickStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MinorTickStyleProperty =
            BindableProperty.Create(nameof(MinorTickStyle), typeof(ChartAxisTickStyle), typeof(RangeAxisBase), null);

        /// <summary>
        /// Gets or sets a value indicating whether minor grid lines are shown.
        /// </summary>
        public bool ShowMinorGridLines
        {
            get => (bool)this.GetValue(ShowMinorGridLinesProperty);
            set => this.SetValue(ShowMinorGridLinesProperty, value);
        }

        /// <summary>
        /// Gets or sets the look of the minor ticks.
        /// </summary>
        public ChartAxisTickStyle? MinorTickStyle
        {
            get => (ChartAxisTickStyle?)this.GetValue(MinorTickStyleProperty);
            set => this.SetValue(MinorTickStyleProperty, value);
        }
    }

    /// <summary>
    /// An axis of categories: one place a point, in the order of the data.
    /// </summary>
    public class CategoryAxis : ChartAxis
    {
        /// <summary>
        /// Identifies the <see cref="LabelPlacement"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelPlacementProperty =
            BindableProperty.Create(nameof(LabelPlacement), typeof(LabelPlacement), typeof(CategoryAxis), LabelPlacement.OnTicks);

        /// <summary>
        /// Gets or sets where the labels sit.
        /// </summary>
        public LabelPlacement LabelPlacement
        {
            get => (LabelPlacement)this.GetValue(LabelPlacementProperty);
            set => this.SetValue(LabelPlacementProperty, value);
        }

        /// <inheritdoc/>
        internal override double ValueOf(object? value, int index) => index;

        /// <inheritdoc/>
        internal override (double Start, double End) RangeOf(double dataMin, double dataMax, int count) => (-0.5, count - 0.5);
    }

    /// <summary>
    /// An axis of numbers.
    /// </summary>
    public class NumericalAxis : RangeAxisBase
    {
        /// <summary>
        /// Identifies the <see cref="Minimum"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double?), typeof(NumericalAxis), null);

        /// <summary>
        /// Identifies the <see cref="Maximum"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double?), typeof(NumericalAxis), null);

        /// <summary>
        /// Identifies the <see cref="RangePadding"/> bindable property.
        /// </summary>
        public static readonly BindableProperty RangePaddingProperty =
            BindableProperty.Create(nameof(RangePadding), typeof(NumericalPadding), typeof(NumericalAxis), NumericalPadding.Auto);

        /// <summary>
        /// Identifies the <see cref="PlotBands"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlotBandsProperty =
            BindableProperty.Create(nameof(PlotBands), typeof(ChartPlotBandCollection), typeof(NumericalAxis), null);

        /// <summary>
        /// Gets or sets the start of the range; null takes the data's.
        /// </summary>
        public double? Minimum
        {
            get => (double?)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>
        /// Gets or sets the end of the range; null takes the data's.
        /// </summary>
        public double? Maximum
        {
            get => (double?)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// Gets or sets how the range is padded beyond the data.
        /// </summary>
        public NumericalPadding RangePadding
        {
            get => (NumericalPadding)this.GetValue(RangePaddingProperty);
            set => this.SetValue(RangePaddingProperty, value);
        }

        /// <summary>
        /// Gets or sets the bands drawn across the plot at values of the axis.
        /// </summary>
        public ChartPlotBandCollection? PlotBands
        {
            get => (ChartPlotBandCollection?)this.GetValue(PlotBandsProperty);
            set => this.SetValue(PlotBandsProperty, value);
        }

        /// <inheritdoc/>
        internal override (double Start, double End) RangeOf(double dataMin, double dataMax, int count)
        {
            // A minimum above the maximum spans the range between them.
            var (minimum, maximum) = (this.Minimum ?? dataMin, this.Maximum ?? dataMax);
            return (Math.Min(minimum, maximum), Math.Max(minimum, maximum));
        }
    }

    /// <summary>
    /// An axis whose values are placed by their logarithm to base 10.
    /// </summary>
    public class LogarithmicAxis : RangeAxisBase
    {
        /// <summary>
        /// Identifies the <see cref="Minimum"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double?), typeof(LogarithmicAxis), null);

        /// <summary>
        /// Identifies the <see cref="Maximum"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double?), typeof(LogarithmicAxis), null);

        /// <summary>
        /// Identifies the <see cref="MinorTicksPerInterval"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MinorTicksPerIntervalProperty =
            BindableProperty.Create(nameof(MinorTicksPerInterval), typeof(int), typeof(LogarithmicAxis), 0);

        /// <summary>
        /// Gets or sets the start of the range; null takes the data's.
        /// </summary>
        public double? Minimum
        {
            get => (double?)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>
        /// Gets or sets the end of the range; null takes the data's.
        /// </summary>
        public double? Maximum
        {
            get => (double?)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// Gets or sets how many minor ticks each interval has.
        /// </summary>
        public int MinorTicksPerInterval
        {
            get => (int)this.GetValue(MinorTicksPerIntervalProperty);
            set => this.SetValue(MinorTicksPerIntervalProperty, value);
        }

        /// <inheritdoc/>
        internal override double ValueOf(object? value, int index) => Math.Log10(base.ValueOf(value, index));

        /// <inheritdoc/>
        internal override (double Start, double End) RangeOf(double dataMin, double dataMax, int count) =>
            (this.Minimum is double minimum ? Math.Log10(minimum) : dataMin, this.Maximum is double maximum ? Math.Log10(maximum) : dataMax);
    }

    /// <summary>
    /// An axis of dates and times.
    /// </summary>
    public class DateTimeAxis : RangeAxisBase
    {
        /// <summary>
        /// Identifies the <see cref="Minimum"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(DateTime?), typeof(DateTimeAxis), null);

        /// <summary>
        /// Identifies the <see cref="Maximum"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(DateTime?), typeof(DateTimeAxis), null);

        /// <summary>
        /// Identifies the <see cref="IntervalType"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IntervalTypeProperty =
            BindableProperty.Create(nameof(IntervalType), typeof(DateTimeIntervalType), typeof(DateTimeAxis), DateTimeIntervalType.Auto);

        /// <summary>
        /// Gets or sets the start of the range; null takes the data's.
        /// </summary>
        public DateTime? Minimum
        {
            get => (DateTime?)this.GetValue(MinimumProperty);
            set => this.SetValue(MinimumProperty, value);
        }

        /// <summary>
        /// Gets or sets the end of the range; null takes the data's.
        /// </summary>
        public DateTime? Maximum
        {
            get => (DateTime?)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// Gets or sets the unit of the interval.
        /// </summary>
        public DateTimeIntervalType IntervalType
        {
            get => (DateTimeIntervalType)this.GetValue(IntervalTypeProperty);
            set => this.SetValue(IntervalTypeProperty, value);
        }

        /// <inheritdoc/>
        internal override double ValueOf(object? value, int index) => value is DateTime date ? date.ToOADate() : base.ValueOf(value, index);

        /// <inheritdoc/>
        internal override (double Start, double End) RangeOf(double dataMin, double dataMax, int count) =>
            (this.Minimum?.ToOADate() ?? dataMin, this.Maximum?.ToOADate() ?? dataMax);
    }
}
