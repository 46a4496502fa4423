using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a class with zoom and pan options for SfMaps.
    /// </summary>
    public sealed class MapZoomPanBehavior : BindableObject
    {
        /// <summary>
        /// Identifies the ZoomLevel bindable property.
        /// </summary>
        /// <value>An object that identifies the ZoomLevel bindable property</value>
        public static readonly BindableProperty ZoomLevelProperty =
           BindableProperty.Create(nameof(ZoomLevel), typeof(double), typeof(MapZoomPanBehavior), 1.0d);

        /// <summary>
        /// Identifies the MinZoomLevel bindable property.
        /// </summary>
        /// <value>An object that identifies the MinZoomLevel bindable property</value>
        public static readonly BindableProperty MinZoomLevelProperty =
            BindableProperty.Create(nameof(MinZoomLevel), typeof(double), typeof(MapZoomPanBehavior),1.0d);

        /// <summary>
        /// Identifies the MaxZoomLevel bindable property.
        /// </summary>
        /// <value>An object that identifies the MaxZoomLevel bindable property</value>
        public static readonly BindableProperty MaxZoomLevelProperty =
             BindableProperty.Create(nameof(MaxZoomLevel), typeof(double), typeof(MapZoomPanBehavior),15.0d);

        /// <summary>
        /// Identifies the EnablePanning bindable property.
        /// </summary>
        /// <value>An object that identifies the EnablePanning bindable property</value>
        public static readonly BindableProperty EnablePanningProperty =
            BindableProperty.Create(nameof(EnablePanning), typeof(bool), typeof(MapZoomPanBehavior), true);

        /// <summary>
        /// Identifies the EnableZooming bindable property.
        /// </summary>
        /// <value>An object that identifies the EnableZooming bindable property</value>
        public static readonly BindableProperty EnableZoomingProperty =
             BindableProperty.Create(nameof(EnableZooming), typeof(bool), typeof(MapZoomPanBehavior), true);

        /// <summary>
        /// Identifies the EnableDoubleTapZooming bindable property.
        /// </summary>
        /// <value>An object that identifies the EnableDoubleTapZooming bindable property</value>
        public static readonly BindableProperty EnableDoubleTapZoomingProperty =
            BindableProperty.Create(nameof(EnableDoubleTapZooming), typeof(bool), typeof(MapZoomPanBehavior), false);

        /// <summary>
        /// Gets or sets the zoom level for map.
        /// </summary>
        /// <value>The double value represents the zoom level.</value>
        public double ZoomLevel
        {
            // The value is stored as given; nothing here clamps it to the MinZoomLevel and
            // MaxZoomLevel range, so callers reading it must not assume it lies inside that range.
            get { return (double)GetValue(ZoomLevelProperty); }
            set { SetValue(ZoomLevelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minimum zoom level for map.
        /// </summary>
        /// <value>The double value determines the minimum zoom level.</value>
        /// <remarks>Panning option is disabled when the zoom level is at its minimum level.</remarks>
        public double MinZoomLevel
        {
            // Defaults to 1.0 and is not checked against MaxZoomLevel here, so setting it above
            // MaxZoomLevel leaves an inverted range that this class will not reject.
            get { return (double)GetValue(MinZoomLevelProperty); }
            set { SetValue(MinZoomLevelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the maximum zoom level for map.
        /// </summary>
        /// <value>The double value determines the maximum zoom level.</value>
        public double MaxZoomLevel
        {
            // Defaults to 15.0; with the default minimum of 1.0 that gives fourteen zoom steps
            // between the two limits.
            get { return (double)GetValue(MaxZoomLevelProperty); }
            set { SetValue(MaxZoomLevelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the panning state for map.
        /// </summary>
        /// <value>The bool value determines whether panning is enabled. Defaults to <c>true</c>.</value>
        public bool EnablePanning
        {
            // Only a flag read by the gesture handling; changing it does not move or reset the
            // current view.
            get { return (bool)GetValue(EnablePanningProperty); }
            set { SetValue(EnablePanningProperty, value); }
        }

        /// <summary>
        /// Gets or sets the zooming state for map.
        /// </summary>
        /// <value>The bool value determines whether zooming is enabled. Defaults to <c>true</c>.</value>
        public bool EnableZooming
        {
            // Only a flag; it does not change ZoomLevel when turned off, so the map stays at
            // whatever level it had.
            get { return (bool)GetValue(EnableZoomingProperty); }
            set { SetValue(EnableZoomingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the double-tap zooming state for map.
        /// </summary>
        /// <value>The bool value determines whether double-tap zooming is enabled. Defaults to <c>false</c>.</value>
        public bool EnableDoubleTapZooming
        {
            // Defaults to false, unlike EnablePanning and EnableZooming, so double-tap zooming
            // must be turned on explicitly.
            get { return (bool)GetValue(EnableDoubleTapZoomingProperty); }
            set { SetValue(EnableDoubleTapZoomingProperty, value); }
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="MapZoomPanBehavior" /> class.
        /// </summary>
        public MapZoomPanBehavior()
        {

        }

    }
}
