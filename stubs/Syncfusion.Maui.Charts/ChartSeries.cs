// Stand-in for Syncfusion.Maui.Charts: the series. Each keeps its data source, binding paths and
// look as the samples set and bind them, reads its points' values from its items by the binding
// paths, and tells its chart when what the legend shows of it changes.
using System.Collections;
using System.Globalization;

namespace Syncfusion.Maui.Charts
{

    /// <summary>
    /// The base of the series: its data, binding paths, look, tooltip and legend entry.
    /// </summary>
    public abstract class ChartSeries : Element
    {
        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(ChartSeries), null, propertyChanged: OnLegendPartChanged);

        /// <summary>
        /// Identifies the <see cref="XBindingPath"/> bindable property.
        /// </summary>
        public static readonly BindableProperty XBindingPathProperty =
            BindableProperty.Create(nameof(XBindingPath), typeof(string), typeof(ChartSeries), null);

        /// <summary>
        /// Identifies the <see cref="YBindingPath"/> bindable property.
        /// </summary>
        public static readonly BindableProperty YBindingPathProperty =
            BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(ChartSeries), null);

        /// <summary>
        /// Identifies the <see cref="Label"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(ChartSeries), null, propertyChanged: OnLegendPartChanged);

        /// <summary>
        /// Identifies the <see cref="Fill"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(ChartSeries), null, propertyChanged: OnLegendPartChanged);

        /// <summary>
        /// Identifies the <see cref="PaletteBrushes"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteBrushesProperty =
            BindableProperty.Create(nameof(PaletteBrushes), typeof(IList<Brush>), typeof(ChartSeries), null, propertyChanged: OnLegendPartChanged);

        /// <summary>
        /// Identifies the <see cref="IsVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ChartSeries), true, propertyChanged: OnLegendPartChanged);

        /// <summary>
        /// Identifies the <see cref="EnableTooltip"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableTooltipProperty =
            BindableProperty.Create(nameof(EnableTooltip), typeof(bool), typeof(ChartSeries), false);

        /// <summary>
        /// Identifies the <see cref="TooltipTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TooltipTemplateProperty =
            BindableProperty.Create(nameof(TooltipTemplate), typeof(DataTemplate), typeof(ChartSeries), null);

        /// <summary>
        /// Identifies the <see cref="EnableAnimation"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableAnimationProperty =
            BindableProperty.Create(nameof(EnableAnimation), typeof(bool), typeof(ChartSeries), false);

        /// <summary>
        /// Identifies the <see cref="ShowDataLabels"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowDataLabelsProperty =
            BindableProperty.Create(nameof(ShowDataLabels), typeof(bool), typeof(ChartSeries), false);

        /// <summary>
        /// Identifies the <see cref="LegendIcon"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LegendIconProperty =
            BindableProperty.Create(nameof(LegendIcon), typeof(ChartLegendIconType), typeof(ChartSeries), ChartLegendIconType.Circle);
        /// <summary>
        /// Gets or sets the data source: a collection of items.
        /// </summary>
        public object? ItemsSource
        {
            get => (object?)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets the path of an item's x value.
        /// </summary>
        public string? XBindingPath
        {
            get => (string?)this.GetValue(XBindingPathProperty);
            set => this.SetValue(XBindingPathProperty, value);
        }

        /// <summary>
        /// Gets or sets the path of an item's y value.
        /// </summary>
        public string? YBindingPath
        {
            get => (string?)this.GetValue(YBindingPathProperty);
            set => this.SetValue(YBindingPathProperty, value);
        }

        /// <summary>
        /// Gets or sets the series' name, which the legend and tooltips show.
        /// </summary>
        public string? Label
        {
            get => (string?)this.GetValue(LabelProperty);
            set => this.SetValue(LabelProperty, value);
        }

        /// <summary>
        /// Gets or sets the series' brush; null takes the chart's palette.
        /// </summary>
        public Brush? Fill
        {
            get => (Brush?)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }

        /// <summary>
        /// Gets or sets the brushes of the series' points, in turn.
        /// </summary>
        public IList<Brush>? PaletteBrushes
        {
            get => (IList<Brush>?)this.GetValue(PaletteBrushesProperty);
            set => this.SetValue(PaletteBrushesProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the series is shown.
        /// </summary>
        public bool IsVisible
        {
            get => (bool)this.GetValue(IsVisibleProperty);
            set => this.SetValue(IsVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a tap on a point shows its tooltip.
        /// </summary>
        public bool EnableTooltip
        {
            get => (bool)this.GetValue(EnableTooltipProperty);
            set => this.SetValue(EnableTooltipProperty, value);
        }

        /// <summary>
        /// Gets or sets the template of the tooltip's view, whose binding context is the <see cref="TooltipInfo"/>.
        /// </summary>
        public DataTemplate? TooltipTemplate
        {
            get => (DataTemplate?)this.GetValue(TooltipTemplateProperty);
            set => this.SetValue(TooltipTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the series is animated when it is shown.
        /// </summary>
        public bool EnableAnimation
        {
            get => (bool)this.GetValue(EnableAnimationProperty);
            set => this.SetValue(EnableAnimationProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the points' values are shown beside them.
        /// </summary>
        public bool ShowDataLabels
        {
            get => (bool)this.GetValue(ShowDataLabelsProperty);
            set => this.SetValue(ShowDataLabelsProperty, value);
        }

        /// <summary>
        /// Gets or sets the shape of the series' legend icon.
        /// </summary>
        public ChartLegendIconType LegendIcon
        {
            get => (ChartLegendIconType)this.GetValue(LegendIconProperty);
            set => this.SetValue(LegendIconProperty, value);
        }

        /// <summary>
        /// Gets or sets the chart the series belongs to.
        /// </summary>
        internal ChartBase? Chart { get; set; }

        /// <summary>
        /// Gets the items of the data source, in order.
        /// </summary>
        internal IReadOnlyList<object> Items => (this.ItemsSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();

        /// <summary>
        /// Reads the value at a binding path, such as "Value" or "MarkerSettings.Stroke", from an
        /// object.
        /// </summary>
        /// <param name="source">The object.</param>
        /// <param name="path">The path: property names separated by dots.</param>
        /// <returns>The value, or null when a step of the path is missing.</returns>
        internal static object? ValueAt(object? source, string? path)
        {
            foreach (var name in (path ?? string.Empty).Split('.', StringSplitOptions.RemoveEmptyEntries))
            {
                source = source?.GetType().GetProperty(name)?.GetValue(source);
            }

            return source;
        }

        /// <summary>
        /// Gets a point's y value as a number.
        /// </summary>
        /// <param name="item">The point's item.</param>
        /// <returns>The value.</returns>
        internal double YOf(object item) => Convert.ToDouble(ValueAt(item, this.YBindingPath), CultureInfo.InvariantCulture);

        private static void OnLegendPartChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ChartSeries)bindable).Chart?.UpdateLegend();
        }
    }

    /// <summary>
    /// The base of the series of a cartesian chart.
    /// </summary>
    public abstract class CartesianSeries : ChartSeries
    {
        /// <summary>
        /// Identifies the <see cref="StrokeWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(CartesianSeries), 1d);

        /// <summary>
        /// Identifies the <see cref="ShowMarkers"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowMarkersProperty =
            BindableProperty.Create(nameof(ShowMarkers), typeof(bool), typeof(CartesianSeries), false);

        /// <summary>
        /// Identifies the <see cref="MarkerSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MarkerSettingsProperty =
            BindableProperty.Create(nameof(MarkerSettings), typeof(ChartMarkerSettings), typeof(CartesianSeries), null);

        /// <summary>
        /// Identifies the <see cref="TrackballLabelTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TrackballLabelTemplateProperty =
            BindableProperty.Create(nameof(TrackballLabelTemplate), typeof(DataTemplate), typeof(CartesianSeries), null);
        /// <summary>
        /// Gets or sets the width of the series' line or outline.
        /// </summary>
        public double StrokeWidth
        {
            get => (double)this.GetValue(StrokeWidthProperty);
            set => this.SetValue(StrokeWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether markers are shown at the points.
        /// </summary>
        public bool ShowMarkers
        {
            get => (bool)this.GetValue(ShowMarkersProperty);
            set => this.SetValue(ShowMarkersProperty, value);
        }

        /// <summary>
        /// Gets or sets the look of the markers.
        /// </summary>
        public ChartMarkerSettings? MarkerSettings
        {
            get => (ChartMarkerSettings?)this.GetValue(MarkerSettingsProperty);
            set => this.SetValue(MarkerSettingsProperty, value);
        }

        /// <summary>
        /// Gets or sets the template of the series' trackball label, whose binding context is the <see cref="TrackballPointInfo"/>.
        /// </summary>
        public DataTemplate? TrackballLabelTemplate
        {
            get => (DataTemplate?)this.GetValue(TrackballLabelTemplateProperty);
            set => this.SetValue(TrackballLabelTemplateProperty, value);
        }
    }

    /// <summary>
    /// A series of points joined by straight lines.
    /// </summary>
    public class LineSeries : CartesianSeries
    {

    }

    /// <summary>
    /// A series of points joined by a smooth curve.
    /// </summary>
    public class SplineSeries : CartesianSeries
    {

    }

    /// <summary>
    /// A line series for many points.
    /// </summary>
    public class FastLineSeries : CartesianSeries
    {
        /// <summary>
        /// Identifies the <see cref="EnableAntiAliasing"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableAntiAliasingProperty =
            BindableProperty.Create(nameof(EnableAntiAliasing), typeof(bool), typeof(FastLineSeries), false);
        /// <summary>
        /// Gets or sets a value indicating whether the line is drawn smoothed.
        /// </summary>
        public bool EnableAntiAliasing
        {
            get => (bool)this.GetValue(EnableAntiAliasingProperty);
            set => this.SetValue(EnableAntiAliasingProperty, value);
        }
    }

    /// <summary>
    /// A series of unjoined points.
    /// </summary>
    public class ScatterSeries : CartesianSeries
    {
        /// <summary>
        /// Identifies the <see cref="PointWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PointWidthProperty =
            BindableProperty.Create(nameof(PointWidth), typeof(double), typeof(ScatterSeries), 5d);

        /// <summary>
        /// Identifies the <see cref="PointHeight"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PointHeightProperty =
            BindableProperty.Create(nameof(PointHeight), typeof(double), typeof(ScatterSeries), 5d);

        /// <summary>
        /// Identifies the <see cref="Stroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(ScatterSeries), null);
        /// <summary>
        /// Gets or sets a point's width.
        /// </summary>
        public double PointWidth
        {
            get => (double)this.GetValue(PointWidthProperty);
            set => this.SetValue(PointWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets a point's height.
        /// </summary>
        public double PointHeight
        {
            get => (double)this.GetValue(PointHeightProperty);
            set => this.SetValue(PointHeightProperty, value);
        }

        /// <summary>
        /// Gets or sets a point's outline.
        /// </summary>
        public Brush? Stroke
        {
            get => (Brush?)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }
    }

    /// <summary>
    /// A series of columns: the column series of a chart share each category's place side by side.
    /// </summary>
    public class ColumnSeries : CartesianSeries
    {
        /// <summary>
        /// Identifies the <see cref="Width"/> bindable property.
        /// </summary>
        public static readonly BindableProperty WidthProperty =
            BindableProperty.Create(nameof(Width), typeof(double), typeof(ColumnSeries), 0.8d);

        /// <summary>
        /// Identifies the <see cref="Spacing"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SpacingProperty =
            BindableProperty.Create(nameof(Spacing), typeof(double), typeof(ColumnSeries), 0d);
        /// <summary>
        /// Gets or sets the share of a category's place that its columns take together.
        /// </summary>
        public double Width
        {
            get => (double)this.GetValue(WidthProperty);
            set => this.SetValue(WidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the share of a column's own place left empty beside it.
        /// </summary>
        public double Spacing
        {
            get => (double)this.GetValue(SpacingProperty);
            set => this.SetValue(SpacingProperty, value);
        }
    }

    /// <summary>
    /// The base of the series whose values are stacked on those of the stacking series before them.
    /// </summary>
    public abstract class StackingSeriesBase : CartesianSeries
    {

        /// <summary>
        /// Gets a value indicating whether the stacked values of a point are shown as shares of 100.
        /// </summary>
        internal virtual bool IsStacked100 => false;
    }

    /// <summary>
    /// A stacked area series.
    /// </summary>
    public class StackingAreaSeries : StackingSeriesBase
    {

    }

    /// <summary>
    /// A stacked area series whose values are shares of 100.
    /// </summary>
    public class StackingArea100Series : StackingSeriesBase
    {

        /// <inheritdoc/>
        internal override bool IsStacked100 => true;
    }

    /// <summary>
    /// A stacked line series.
    /// </summary>
    public class StackingLineSeries : StackingSeriesBase
    {

    }

    /// <summary>
    /// A stacked line series whose values are shares of 100.
    /// </summary>
    public class StackingLine100Series : StackingSeriesBase
    {

        /// <inheritdoc/>
        internal override bool IsStacked100 => true;
    }

    /// <summary>
    /// The base of the series of a circular chart.
    /// </summary>
    public abstract class CircularSeries : ChartSeries
    {

    }

    /// <summary>
    /// A doughnut series, which hosts a view in its centre hole.
    /// </summary>
    public class DoughnutSeries : CircularSeries
    {
        /// <summary>
        /// Identifies the <see cref="InnerRadius"/> bindable property.
        /// </summary>
        public static readonly BindableProperty InnerRadiusProperty =
            BindableProperty.Create(nameof(InnerRadius), typeof(double), typeof(DoughnutSeries), 0.4d, propertyChanged: OnInnerRadiusChanged);

        /// <summary>
        /// Identifies the <see cref="StartAngle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StartAngleProperty =
            BindableProperty.Create(nameof(StartAngle), typeof(double), typeof(DoughnutSeries), 0d);

        /// <summary>
        /// Identifies the <see cref="EndAngle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EndAngleProperty =
            BindableProperty.Create(nameof(EndAngle), typeof(double), typeof(DoughnutSeries), 360d);

        /// <summary>
        /// Identifies the <see cref="DataLabelSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DataLabelSettingsProperty =
            BindableProperty.Create(nameof(DataLabelSettings), typeof(CircularDataLabelSettings), typeof(DoughnutSeries), null);

        /// <summary>
        /// Identifies the <see cref="CenterView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CenterViewProperty =
            BindableProperty.Create(nameof(CenterView), typeof(View), typeof(DoughnutSeries), null, propertyChanged: OnCenterViewChanged);

        private static readonly BindablePropertyKey CenterHoleSizePropertyKey =
            BindableProperty.CreateReadOnly(nameof(CenterHoleSize), typeof(double), typeof(DoughnutSeries), 0d);

        /// <summary>
        /// Identifies the <see cref="CenterHoleSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CenterHoleSizeProperty = CenterHoleSizePropertyKey.BindableProperty;

        private double chartSide;
        /// <summary>
        /// Gets or sets the centre hole's share of the doughnut's diameter.
        /// </summary>
        public double InnerRadius
        {
            get => (double)this.GetValue(InnerRadiusProperty);
            set => this.SetValue(InnerRadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets the angle where the first point starts.
        /// </summary>
        public double StartAngle
        {
            get => (double)this.GetValue(StartAngleProperty);
            set => this.SetValue(StartAngleProperty, value);
        }

        /// <summary>
        /// Gets or sets the angle where the last point ends.
        /// </summary>
        public double EndAngle
        {
            get => (double)this.GetValue(EndAngleProperty);
            set => this.SetValue(EndAngleProperty, value);
        }

        /// <summary>
        /// Gets or sets the data labels.
        /// </summary>
        public CircularDataLabelSettings? DataLabelSettings
        {
            get => (CircularDataLabelSettings?)this.GetValue(DataLabelSettingsProperty);
            set => this.SetValue(DataLabelSettingsProperty, value);
        }

        /// <summary>
        /// Gets or sets the view in the centre hole, whose binding context is the series.
        /// </summary>
        public View? CenterView
        {
            get => (View?)this.GetValue(CenterViewProperty);
            set => this.SetValue(CenterViewProperty, value);
        }

        /// <summary>
        /// Gets the diameter of the centre hole, from the chart's size and the inner radius.
        /// </summary>
        public double CenterHoleSize => (double)this.GetValue(CenterHoleSizeProperty);

        /// <summary>
        /// Gets or sets the length of the chart's shorter side; the doughnut fills four fifths of it.
        /// </summary>
        internal double ChartSide
        {
            get => this.chartSide;
            set
            {
                this.chartSide = value;
                this.SetValue(CenterHoleSizePropertyKey, value * 0.8 * this.InnerRadius);
            }
        }

        private static void OnInnerRadiusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var series = (DoughnutSeries)bindable;
            series.ChartSide = series.chartSide;
        }

        private static void OnCenterViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var series = (DoughnutSeries)bindable;
            (series.Chart as SfCircularChart)?.HostCenterView(oldValue as View, series);
        }
    }
}
