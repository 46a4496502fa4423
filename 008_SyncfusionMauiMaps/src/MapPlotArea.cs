namespace Syncfusion.Maui.Maps
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using Microsoft.Maui.Layouts;
    using Syncfusion.Maui.Core;
    using Syncfusion.Maui.Core.Internals;
    using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

    /// <summary>
    /// Represents the plot area of the map: it holds the layer's drawing views (tiles or shapes,
    /// sublayers, bubbles, markers), lays the layer out once it has a size, zooms and pans it as
    /// the gestures ask, passes touches and taps on to the layer, and keeps the legend's items.
    /// </summary>
    internal sealed class MapPlotArea : AbsoluteLayout, IPlotArea, ITouchListener, ITapGestureListener
    {
        private readonly IMaps maps;
        private readonly ObservableCollection<ILegendItem> legendItems = new ObservableCollection<ILegendItem>();
        private bool isPanned;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapPlotArea"/> class.
        /// </summary>
        /// <param name="area">The area that holds the plot area.</param>
        /// <param name="maps">The map.</param>
        internal MapPlotArea(MapArea area, IMaps maps)
        {
            this.maps = maps;
            var layer = maps.Layer;
            this.MapPanZoomListener = new MapZoomPanListener(layer is MapTileLayer);
            this.MapPanZoomListener.Zooming += this.OnZooming;
            this.MapPanZoomListener.Panning += this.OnPanning;
            this.AddGestureListener(this.MapPanZoomListener);
            this.AddGestureListener(this);
            this.AddTouchListener(this);
            if (layer is MapTileLayer)
            {
                this.MapTileLayerLayout = new MapTileLayerLayout();
                this.AddView(this.MapTileLayerLayout);
            }
            else if (layer is MapShapeLayer shapeLayer)
            {
                this.MapRendererView = this.AddView(new MapRenderer(shapeLayer));
                this.BubbleRendererView = this.AddView(new MapBubbleRenderer(shapeLayer));
            }

            this.SubShapeLayerRendererView = this.AddView(new MapSubShapeLayerRenderer(layer));
            this.AddView(new SublayerBubbleRenderer(layer));
            this.SubVectorLayerRendererView = this.AddView(new MapSubVectorLayerRenderer(layer));
            this.AddView(new SublayerElementRenderer(layer));
            this.ElementRendererView = this.AddView(new MapElementRenderer(layer));
        }

        /// <summary>
        /// Gets the bounds of the plot area; empty until it is laid out.
        /// </summary>
        public Rect PlotAreaBounds { get; private set; }

        /// <summary>
        /// Gets the legend's items: one for each color mapping that the legend lists.
        /// </summary>
        public IList<ILegendItem> LegendItems => this.legendItems;

        internal MapZoomPanListener MapPanZoomListener { get; }

        internal MapTileLayerLayout? MapTileLayerLayout { get; }

        internal MapRenderer? MapRendererView { get; }

        internal MapBubbleRenderer? BubbleRendererView { get; }

        internal MapSubShapeLayerRenderer SubShapeLayerRendererView { get; }

        internal MapSubVectorLayerRenderer SubVectorLayerRendererView { get; }

        internal MapElementRenderer ElementRendererView { get; }

        /// <summary>
        /// Sets a value indicating whether the legend's items are to be built again; setting it
        /// builds them at once.
        /// </summary>
        internal bool ShouldPopulateLegendItems
        {
            set
            {
                if (value)
                {
                    this.PopulateLegendItems();
                }
            }
        }

        /// <summary>
        /// Lays the layer out in the plot area: its shapes or tiles, markers, tooltip and sublayers.
        /// </summary>
        internal void UpdateArea()
        {
            var layer = this.maps.Layer;
            if (this.PlotAreaBounds.IsEmpty || layer == null)
            {
                return;
            }

            if (layer.ZoomPanBehavior is MapZoomPanBehavior behavior)
            {
                this.MapPanZoomListener.MinZoomFactor = behavior.MinZoomLevel;
                this.MapPanZoomListener.MaxZoomFactor = behavior.MaxZoomLevel;
                this.MapPanZoomListener.AllowDoubleTapZoom = behavior.EnableDoubleTapZooming;
                this.MapPanZoomListener.AllowPinchZoom = behavior.EnableZooming;
                this.MapPanZoomListener.AllowPan = behavior.EnablePanning;
                this.MapPanZoomListener.CurrentZoomFactor = System.Math.Clamp(behavior.ZoomLevel, behavior.MinZoomLevel, behavior.MaxZoomLevel);
            }

            if (layer is MapShapeLayer shapeLayer)
            {
                shapeLayer.UpdateShapeLayer();
            }
            else if (layer is MapTileLayer tileLayer)
            {
                this.MapTileLayerLayout!.UpdateTiles(tileLayer, this.PlotAreaBounds.Size, this.MapPanZoomListener.CurrentZoomFactor);
                tileLayer.GenerateMarkers();
                tileLayer.AddTooltipLayout();
                tileLayer.UpdateSublayers(tileLayer);
            }

            this.PopulateLegendItems();
            this.InvalidateViews();
        }

        /// <summary>
        /// Adds the legend item of a color mapping, or removes the item at an index.
        /// </summary>
        internal void AddOrRemoveLegendItem(MapShapeLayer layer, ColorMapping colorMapping, int? index)
        {
            if (index is int position)
            {
                if (position >= 0 && position < this.legendItems.Count)
                {
                    this.legendItems.RemoveAt(position);
                }
            }
            else
            {
                this.legendItems.Add(CreateLegendItem(layer.Legend, colorMapping, this.legendItems.Count));
            }
        }

        /// <summary>
        /// Removes the legend's items.
        /// </summary>
        internal void ClearLegendItems()
        {
            this.legendItems.Clear();
        }

        /// <summary>
        /// Takes the icon color of the legend item at an index, or of every item, from its mapping.
        /// </summary>
        internal void UpdateLegendItemsColor(int? index)
        {
            foreach (var item in this.legendItems.Where(item => index == null || item.Index == index))
            {
                item.IconBrush = new SolidColorBrush(((ColorMapping)item.Item!).Color);
            }
        }

        /// <summary>
        /// Takes the text of the legend item at an index from its mapping.
        /// </summary>
        internal void UpdateLegendLabel(MapShapeLayer layer, int index)
        {
            if (index >= 0 && index < this.legendItems.Count)
            {
                this.legendItems[index].Text = ((ColorMapping)this.legendItems[index].Item!).Text;
            }
        }

        /// <summary>
        /// Shows or hides the legend as the layer's legend says.
        /// </summary>
        internal void UpdateLegendVisible(MapShapeLayer layer)
        {
            this.maps.UpdateLegend(layer.Legend);
        }

        /// <summary>
        /// Applies a text style to a legend item.
        /// </summary>
        internal void UpdateLegendItemTextStyle(LegendItem? item, MapLabelStyle style)
        {
            if (item != null)
            {
                item.TextColor = style.TextColor ?? Colors.Black;
                item.FontSize = (float)style.FontSize;
                item.FontFamily = style.FontFamily ?? string.Empty;
                item.FontAttributes = style.FontAttributes;
            }
        }

        /// <summary>
        /// Passes a pointer's action on to the pan gesture and then to the layer; a release that
        /// ends a pan selects nothing, and a release on a marker selects the marker.
        /// </summary>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            var layer = this.maps.Layer;
            this.isPanned = (this.isPanned && e.Action != PointerActions.Pressed) || (e.Action == PointerActions.Moved && this.MapPanZoomListener.AllowPan);
            this.MapPanZoomListener.OnTouch(e);
            if (layer == null || (e.Action == PointerActions.Released && this.isPanned))
            {
                return;
            }

            var handled = false;
            layer.OnTouchListener(e, ref handled);
            if (e.Action == PointerActions.Released && layer.Markers?.LastOrDefault(marker => marker.Bounds.Contains(e.TouchPoint)) is MapMarker marker)
            {
                layer.RaiseOnMarkerSelectionChanged(marker);
            }
        }

        /// <summary>
        /// Tells the layer of a tap.
        /// </summary>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            this.maps.Layer?.RaiseOnTapped(e.TapPoint);
        }

        /// <inheritdoc/>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            var bounds = new Rect(0, 0, width, height);
            if (bounds != this.PlotAreaBounds && width > 0 && height > 0)
            {
                this.PlotAreaBounds = bounds;
                this.UpdateArea();
            }
        }

        private static LegendItem CreateLegendItem(MapLegend legend, ColorMapping mapping, int index)
        {
            return new LegendItem
            {
                Text = mapping.Text,
                IconBrush = new SolidColorBrush(mapping.Color),
                IconType = legend.IconType,
                IconWidth = legend.IconSize.Width,
                IconHeight = legend.IconSize.Height,
                TextColor = legend.TextStyle.TextColor ?? Colors.Black,
                FontSize = (float)legend.TextStyle.FontSize,
                FontFamily = legend.TextStyle.FontFamily ?? string.Empty,
                FontAttributes = legend.TextStyle.FontAttributes,
                Index = index,
                Item = mapping,
            };
        }

        private T AddView<T>(T view)
            where T : View
        {
            AbsoluteLayout.SetLayoutBounds(view, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
            this.Add(view);
            return view;
        }

        private void PopulateLegendItems()
        {
            this.legendItems.Clear();
            if (this.maps.Layer is MapShapeLayer { Legend: MapLegend legend } shapeLayer)
            {
                var mappings = legend.SourceType == LegendSourceType.Bubble ? shapeLayer.BubbleSettings.ColorMappings : shapeLayer.ColorMappings;
                foreach (var mapping in mappings)
                {
                    this.legendItems.Add(CreateLegendItem(legend, mapping, this.legendItems.Count));
                }
            }
        }

        private void InvalidateViews()
        {
            foreach (var view in this.Children.OfType<Syncfusion.Maui.Graphics.Internals.SfDrawableView>())
            {
                view.InvalidateDrawable();
            }
        }

        // Zooms the layer about the gesture's point, or the center: the point of the map under it
        // stays in place. A zoom that a zoom level changing handler cancels is refused.
        private void OnZooming(object? sender, ZoomingEventArgs e)
        {
            var layer = this.maps.Layer;
            if (layer == null || layer.RaiseOnZoomLevelChanging(e.PreviousZoomFactor, e.ZoomFactor))
            {
                e.Cancel = true;
                return;
            }

            var origin = e.Origin is Point point && !layer.PivotIsLatLng ? point : this.PlotAreaBounds.Center;
            if (layer is MapShapeLayer shapeLayer)
            {
                var helper = shapeLayer.ShapeHelper;
                var scale = helper.ActualScale * e.ZoomFactor;
                helper.TransTransform = new Point(origin.X - ((origin.X - helper.TransTransform.X) / helper.ScaleFactor * scale), origin.Y - ((origin.Y - helper.TransTransform.Y) / helper.ScaleFactor * scale));
                helper.ScaleFactor = scale;
            }
            else if (layer is MapTileLayer tileLayer)
            {
                this.MapTileLayerLayout!.Zoom(tileLayer, e.ZoomFactor, origin);
            }

            if (layer.ZoomPanBehavior != null)
            {
                layer.IsZoomLevelChangedInternally = true;
                layer.ZoomPanBehavior.ZoomLevel = e.ZoomFactor;
                layer.IsZoomLevelChangedInternally = false;
            }

            this.UpdateLayerView(layer);
        }

        // Moves the layer by each step of a pan, and raises the layer's panning event.
        private void OnPanning(object? sender, PanEventArgs e)
        {
            var layer = this.maps.Layer;
            if (layer == null)
            {
                return;
            }

            layer.RaiseOnPanning(e.Status == GestureStatus.Started, e.Status == GestureStatus.Completed, e.TouchPoint);
            if (e.Status == GestureStatus.Completed)
            {
                return;
            }

            if (layer is MapShapeLayer shapeLayer)
            {
                var helper = shapeLayer.ShapeHelper;
                helper.TransTransform = new Point(helper.TransTransform.X + e.Translation.X, helper.TransTransform.Y + e.Translation.Y);
            }
            else if (layer is MapTileLayer tileLayer)
            {
                this.MapTileLayerLayout!.Pan(tileLayer, e.Translation);
            }

            this.UpdateLayerView(layer);
        }

        private void UpdateLayerView(MapLayer layer)
        {
            if (layer is MapShapeLayer shapeLayer)
            {
                var center = shapeLayer.ShapeHelper.GetLatitudeLongitudeFromPoint(this.PlotAreaBounds.Center);
                shapeLayer.Center = new MapLatLng(center.Y, center.X);
                shapeLayer.GenerateLayer();
                foreach (var sublayer in shapeLayer.Sublayers)
                {
                    shapeLayer.GenerateSublayer(sublayer);
                }
            }
            else
            {
                layer.GenerateMarkers();
                layer.UpdateSublayers(layer);
            }

            this.InvalidateViews();
        }
    }
}
