// Stand-in for Syncfusion.Maui.Charts: the cartesian chart. It keeps its axes, series and behaviours,
// places the visible series' points in its bounds by the first x and y axes' ranges (stacked series
// on those before them, column series side by side in each category's place by their width and
// spacing), shows a tapped point's tooltip, and on a long press raises TrackballCreated with the
// points at the pressed place and shows their labels. Nothing is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// A chart of series on x and y axes.
    /// </summary>
    [ContentProperty(nameof(Series))]
    public class SfCartesianChart : ChartBase, ITapGestureListener, ILongPressGestureListener
    {
        /// <summary>
        /// Identifies the <see cref="PaletteBrushes"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteBrushesProperty =
            BindableProperty.Create(nameof(PaletteBrushes), typeof(IList<Brush>), typeof(SfCartesianChart), null, propertyChanged: OnPaletteBrushesChanged);

        /// <summary>
        /// Identifies the <see cref="IsTransposed"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsTransposedProperty =
            BindableProperty.Create(nameof(IsTransposed), typeof(bool), typeof(SfCartesianChart), false);

        /// <summary>
        /// Identifies the <see cref="TrackballBehavior"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TrackballBehaviorProperty =
            BindableProperty.Create(nameof(TrackballBehavior), typeof(ChartTrackballBehavior), typeof(SfCartesianChart), null);

        /// <summary>
        /// Identifies the <see cref="ZoomPanBehavior"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ZoomPanBehaviorProperty =
            BindableProperty.Create(nameof(ZoomPanBehavior), typeof(ChartZoomPanBehavior), typeof(SfCartesianChart), null);

        // How far from a point, in device-independent units, a tap still shows its tooltip.
        private const double TooltipReach = 20;

        private View? tooltipView;
        private View? trackballView;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfCartesianChart"/> class.
        /// </summary>
        public SfCartesianChart()
        {
            this.XAxes.CollectionChanged += this.OnAxesChanged;
            this.YAxes.CollectionChanged += this.OnAxesChanged;
            this.AddGestureListener(this);
        }

        /// <summary>
        /// Occurs when the trackball has found the points at the pressed place, before their labels
        /// are shown.
        /// </summary>
        public event EventHandler<TrackballEventArgs>? TrackballCreated;

        /// <summary>
        /// Gets or sets the brushes the series take in turn when they have no fill of their own.
        /// </summary>
        public IList<Brush>? PaletteBrushes
        {
            get => (IList<Brush>?)this.GetValue(PaletteBrushesProperty);
            set => this.SetValue(PaletteBrushesProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the x axis is vertical.
        /// </summary>
        public bool IsTransposed
        {
            get => (bool)this.GetValue(IsTransposedProperty);
            set => this.SetValue(IsTransposedProperty, value);
        }

        /// <summary>
        /// Gets or sets the trackball.
        /// </summary>
        public ChartTrackballBehavior? TrackballBehavior
        {
            get => (ChartTrackballBehavior?)this.GetValue(TrackballBehaviorProperty);
            set => this.SetValue(TrackballBehaviorProperty, value);
        }

        /// <summary>
        /// Gets or sets the zooming and panning.
        /// </summary>
        public ChartZoomPanBehavior? ZoomPanBehavior
        {
            get => (ChartZoomPanBehavior?)this.GetValue(ZoomPanBehaviorProperty);
            set => this.SetValue(ZoomPanBehaviorProperty, value);
        }

        /// <summary>
        /// Gets the x axes; the series are placed by the first.
        /// </summary>
        public ObservableCollection<ChartAxis> XAxes { get; } = new ObservableCollection<ChartAxis>();

        /// <summary>
        /// Gets the y axes; the series are placed by the first.
        /// </summary>
        public ObservableCollection<ChartAxis> YAxes { get; } = new ObservableCollection<ChartAxis>();

        /// <summary>
        /// Shows the tooltip of the point under a tap, or hides the tooltip when none is there.
        /// </summary>
        /// <param name="e">The tap.</param>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            if (this.tooltipView != null)
            {
                this.Remove(this.tooltipView);
                this.tooltipView = null;
            }

            var hit = this.Place()
                .Where(point => point.Series.EnableTooltip)
                .Select(point => (Point: point, Distance: point.DistanceTo(e.TapPoint)))
                .Where(candidate => candidate.Distance <= TooltipReach)
                .OrderBy(candidate => candidate.Distance)
                .Select(candidate => candidate.Point)
                .FirstOrDefault();
            if (hit != null)
            {
                this.tooltipView = hit.Series.TooltipTemplate?.CreateContent() as View ?? new Label { Text = hit.Label };
                this.tooltipView.BindingContext = new TooltipInfo(hit.Item, hit.Label);
                this.Add(this.tooltipView);
            }
        }

        /// <summary>
        /// Shows the trackball at a long-pressed place: the points there, as the display mode says,
        /// are handed to <see cref="TrackballCreated"/> and their labels are shown.
        /// </summary>
        /// <param name="e">The long press.</param>
        void ILongPressGestureListener.OnLongPress(LongPressEventArgs e)
        {
            var trackball = this.TrackballBehavior;
            var points = this.Place().ToList();
            if (trackball == null || points.Count == 0)
            {
                return;
            }

            var touch = e.TouchPoint;
            if (trackball.DisplayMode == LabelDisplayMode.NearestPoint)
            {
                points = points.OrderBy(point => point.DistanceTo(touch)).Take(1).ToList();
            }
            else
            {
                var x = points.OrderBy(point => Math.Abs(point.Position.X - touch.X)).First().Position.X;
                points = points.Where(point => point.Position.X == x).GroupBy(point => point.Series).Select(group => group.First()).ToList();
            }

            var args = new TrackballEventArgs(points.Select(point => new TrackballPointInfo(point.Series, point.Label)).ToList());
            this.TrackballCreated?.Invoke(this, args);

            if (this.trackballView != null)
            {
                this.Remove(this.trackballView);
            }

            var labels = new VerticalStackLayout();
            if (trackball.DisplayMode == LabelDisplayMode.GroupAllPoints)
            {
                labels.Add(new Label { Text = string.Join(Environment.NewLine, args.TrackballPointsInfo.Select(info => info.Label)) });
            }
            else
            {
                foreach (var info in args.TrackballPointsInfo)
                {
                    var view = info.Series.TrackballLabelTemplate?.CreateContent() as View ?? new Label { Text = info.Label };
                    view.BindingContext = info;
                    labels.Add(view);
                }
            }

            this.trackballView = labels;
            this.Add(labels);
        }

        /// <inheritdoc/>
        internal override Brush? GetSeriesBrush(ChartSeries series, int index)
        {
            var palette = this.PaletteBrushes;
            return series.Fill ?? (palette == null || palette.Count == 0 ? null : palette[index % palette.Count]);
        }

        private static void OnPaletteBrushesChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfCartesianChart)bindable).UpdateLegend();
        }

        private void OnAxesChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (Element axis in e.OldItems ?? Array.Empty<Element>())
            {
                this.ReplacePart(axis, null);
            }

            foreach (Element axis in e.NewItems ?? Array.Empty<Element>())
            {
                this.ReplacePart(null, axis);
            }
        }

        // Places every point of the visible series in the chart's bounds.
        private List<PlacedPoint> Place()
        {
            var xAxis = this.XAxes.FirstOrDefault() ?? new NumericalAxis();
            var yAxis = this.YAxes.FirstOrDefault() ?? new NumericalAxis();
            var visible = this.Series.OfType<CartesianSeries>().Where(series => series.IsVisible).ToList();
            var data = visible.ToDictionary(series => series, series => series.Items);
            var totals = new Dictionary<int, double>();
            foreach (var series in visible.OfType<StackingSeriesBase>().Where(series => series.IsStacked100))
            {
                for (var index = 0; index < data[series].Count; index++)
                {
                    totals[index] = totals.GetValueOrDefault(index) + series.YOf(data[series][index]);
                }
            }

            var points = new List<PlacedPoint>();
            var stackTops = new Dictionary<int, double>();
            foreach (var series in visible)
            {
                var items = data[series];
                for (var index = 0; index < items.Count; index++)
                {
                    var item = items[index];
                    var x = xAxis.ValueOf(ChartSeries.ValueAt(item, series.XBindingPath), index);
                    var raw = series.YOf(item);
                    double bottom = 0, top;
                    if (series is StackingSeriesBase stacking)
                    {
                        bottom = stackTops.GetValueOrDefault(index);
                        top = bottom + (stacking.IsStacked100 ? raw / totals[index] * 100 : raw);
                        stackTops[index] = top;
                    }
                    else
                    {
                        top = yAxis.ValueOf(raw, index);
                    }

                    points.Add(new PlacedPoint(series, item, x, bottom, top, raw.ToString(CultureInfo.CurrentCulture)));
                }
            }

            if (points.Count == 0)
            {
                return points;
            }

            var xRange = Widen(xAxis.RangeOf(points.Min(point => point.X), points.Max(point => point.X), data.Values.Max(items => items.Count)));
            var yRange = Widen(yAxis.RangeOf(points.Min(point => Math.Min(point.Bottom, point.Top)), points.Max(point => point.Top), 0));
            double PixelX(double value) => this.Width * (value - xRange.Start) / (xRange.End - xRange.Start);
            double PixelY(double value) => this.Height * (1 - ((value - yRange.Start) / (yRange.End - yRange.Start)));

            // Column series share each category's place: together they take its Width, and each
            // leaves its Spacing share of its own place empty.
            var columns = visible.OfType<ColumnSeries>().ToList();
            foreach (var point in points)
            {
                point.Position = new Point(PixelX(point.X), PixelY(point.Top));
                if (point.Series is ColumnSeries column)
                {
                    var share = column.Width / columns.Count;
                    var left = point.X - (column.Width / 2) + (columns.IndexOf(column) * share) + (share * column.Spacing / 2);
                    var right = left + (share * (1 - column.Spacing));
                    point.Column = new Rect(PixelX(left), PixelY(point.Top), PixelX(right) - PixelX(left), PixelY(point.Bottom) - PixelY(point.Top));
                }
            }

            return points;
        }

        private static (double Start, double End) Widen((double Start, double End) range)
        {
            return range.End != range.Start ? range : (range.Start - 0.5, range.Start + 0.5);
        }

        // A point of a series, with its value on each axis and its place in the chart.
        private sealed class PlacedPoint
        {
            public PlacedPoint(CartesianSeries series, object item, double x, double bottom, double top, string label)
            {
                this.Series = series;
                this.Item = item;
                this.X = x;
                this.Bottom = bottom;
                this.Top = top;
                this.Label = label;
            }

            public CartesianSeries Series { get; }

            public object Item { get; }

            public double X { get; }

            public double Bottom { get; }

            public double Top { get; }

            public string Label { get; }

            public Point Position { get; set; }

            public Rect? Column { get; set; }

            // A column is hit anywhere inside it; another point within reach of its place.
            public double DistanceTo(Point touch)
            {
                return this.Column is Rect column
                    ? (column.Contains(touch) ? 0 : double.MaxValue)
                    : this.Position.Distance(touch);
            }
        }
    }
}
