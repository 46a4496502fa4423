// Stand-in for Syncfusion.Maui.Charts: the trackball and zoom-pan behaviours, and what the chart
// hands to the trackball's handlers and the tooltip's and trackball's templates.
namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// Which points the trackball shows labels for, and how.
    /// </summary>
    public enum LabelDisplayMode
    {
        /// <summary>A label at each series' point at the trackball's place.</summary>
        FloatAllPoints,

        /// <summary>A label at the point nearest the touch only.</summary>
        NearestPoint,

        /// <summary>One label listing each series' point at the trackball's place.</summary>
        GroupAllPoints,
    }

    /// <summary>
    /// The trackball: a long press on the chart shows the points at the pressed place with their
    /// labels.
    /// </summary>
    public class ChartTrackballBehavior : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="DisplayMode"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DisplayModeProperty =
            BindableProperty.Create(nameof(DisplayMode), typeof(LabelDisplayMode), typeof(ChartTrackballBehavior), LabelDisplayMode.FloatAllPoints);

        /// <summary>
        /// Identifies the <see cref="ShowLine"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowLineProperty =
            BindableProperty.Create(nameof(ShowLine), typeof(bool), typeof(ChartTrackballBehavior), true);

        /// <summary>
        /// Identifies the <see cref="ShowMarkers"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowMarkersProperty =
            BindableProperty.Create(nameof(ShowMarkers), typeof(bool), typeof(ChartTrackballBehavior), true);

        /// <summary>
        /// Identifies the <see cref="LineStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LineStyleProperty =
            BindableProperty.Create(nameof(LineStyle), typeof(ChartLineStyle), typeof(ChartTrackballBehavior), null);

        /// <summary>
        /// Identifies the <see cref="MarkerSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MarkerSettingsProperty =
            BindableProperty.Create(nameof(MarkerSettings), typeof(ChartMarkerSettings), typeof(ChartTrackballBehavior), null);

        /// <summary>
        /// Gets or sets which points get labels, and how.
        /// </summary>
        public LabelDisplayMode DisplayMode
        {
            get => (LabelDisplayMode)this.GetValue(DisplayModeProperty);
            set => this.SetValue(DisplayModeProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the trackball's line is shown.
        /// </summary>
        public bool ShowLine
        {
            get => (bool)this.GetValue(ShowLineProperty);
            set => this.SetValue(ShowLineProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether markers are shown at the trackball's points.
        /// </summary>
        public bool ShowMarkers
        {
            get => (bool)this.GetValue(ShowMarkersProperty);
            set => this.SetValue(ShowMarkersProperty, value);
        }

        /// <summary>
        /// Gets or sets the look of the trackball's line.
        /// </summary>
        public ChartLineStyle? LineStyle
        {
            get => (ChartLineStyle?)this.GetValue(LineStyleProperty);
            set => this.SetValue(LineStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets the look of the trackball's markers.
        /// </summary>
        public ChartMarkerSettings? MarkerSettings
        {
            get => (ChartMarkerSettings?)this.GetValue(MarkerSettingsProperty);
            set => this.SetValue(MarkerSettingsProperty, value);
        }
    }

    /// <summary>
    /// Zooming and panning of the chart's axes.
    /// </summary>
    public class ChartZoomPanBehavior : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="EnablePinchZooming"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnablePinchZoomingProperty =
            BindableProperty.Create(nameof(EnablePinchZooming), typeof(bool), typeof(ChartZoomPanBehavior), true);

        /// <summary>
        /// Identifies the <see cref="EnableDoubleTap"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableDoubleTapProperty =
            BindableProperty.Create(nameof(EnableDoubleTap), typeof(bool), typeof(ChartZoomPanBehavior), true);

        /// <summary>
        /// Identifies the <see cref="EnablePanning"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnablePanningProperty =
            BindableProperty.Create(nameof(EnablePanning), typeof(bool), typeof(ChartZoomPanBehavior), true);

        /// <summary>
        /// Gets or sets a value indicating whether a pinch zooms.
        /// </summary>
        public bool EnablePinchZooming
        {
            get => (bool)this.GetValue(EnablePinchZoomingProperty);
            set => this.SetValue(EnablePinchZoomingProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a double tap zooms.
        /// </summary>
        public bool EnableDoubleTap
        {
            get => (bool)this.GetValue(EnableDoubleTapProperty);
            set => this.SetValue(EnableDoubleTapProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a drag pans.
        /// </summary>
        public bool EnablePanning
        {
            get => (bool)this.GetValue(EnablePanningProperty);
            set => this.SetValue(EnablePanningProperty, value);
        }
    }

    /// <summary>
    /// A point the trackball shows, with its label.
    /// </summary>
    public class TrackballPointInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TrackballPointInfo"/> class.
        /// </summary>
        /// <param name="series">The point's series.</param>
        /// <param name="label">The point's label.</param>
        internal TrackballPointInfo(CartesianSeries series, string label)
        {
            this.Series = series;
            this.Label = label;
        }

        /// <summary>
        /// Gets the point's series.
        /// </summary>
        public CartesianSeries Series { get; }

        /// <summary>
        /// Gets or sets the point's label: its y value, until a handler changes it.
        /// </summary>
        public string Label { get; set; }
    }

    /// <summary>
    /// The points the trackball is about to show.
    /// </summary>
    public class TrackballEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TrackballEventArgs"/> class.
        /// </summary>
        /// <param name="points">The points.</param>
        internal TrackballEventArgs(List<TrackballPointInfo> points)
        {
            this.TrackballPointsInfo = points;
        }

        /// <summary>
        /// Gets the points, whose labels a handler may change.
        /// </summary>
        public List<TrackballPointInfo> TrackballPointsInfo { get; }
    }

    /// <summary>
    /// The point a tooltip shows.
    /// </summary>
    public class TooltipInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TooltipInfo"/> class.
        /// </summary>
        /// <param name="item">The point's item.</param>
        /// <param name="y">The point's y value as text.</param>
        internal TooltipInfo(object item, string y)
        {
            this.Item = item;
            this.Y = y;
        }

        /// <summary>
        /// Gets the point's item in the series' data source.
        /// </summary>
        public object Item { get; }

        /// <summary>
        /// Gets the point's y value as text.
        /// </summary>
        public string Y { get; }
    }
}
