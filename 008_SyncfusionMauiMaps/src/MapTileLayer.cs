namespace Syncfusion.Maui.Maps
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Core.Internals;
    using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

    /// <summary>
    /// Represents a layer of map tiles from a tile server: the tiles that cover the plot area at
    /// the zoom level, each loaded from the address that the URL template gives it, with markers
    /// placed at their latitude and longitude.
    /// </summary>
    public sealed class MapTileLayer : MapLayer
    {
        /// <summary>Identifies the <see cref="UrlTemplate"/> bindable property.</summary>
        public static readonly BindableProperty UrlTemplateProperty = BindableProperty.Create(nameof(UrlTemplate), typeof(string), typeof(MapTileLayer), string.Empty, propertyChanged: OnTilePropertyChanged);

        /// <summary>Identifies the <see cref="CanCacheTiles"/> bindable property.</summary>
        public static readonly BindableProperty CanCacheTilesProperty = BindableProperty.Create(nameof(CanCacheTiles), typeof(bool), typeof(MapTileLayer), false, propertyChanged: OnTilePropertyChanged);

        /// <summary>Identifies the <see cref="Center"/> bindable property.</summary>
        public static readonly BindableProperty CenterProperty = BindableProperty.Create(nameof(Center), typeof(MapLatLng), typeof(MapTileLayer), null, defaultValueCreator: bindable => new MapLatLng(0, 0), propertyChanged: OnTilePropertyChanged);

        /// <summary>
        /// Gets or sets the address of a tile, in which {z}, {x} and {y} stand for the tile's zoom
        /// level, column and row.
        /// </summary>
        public string UrlTemplate
        {
            get => (string)this.GetValue(UrlTemplateProperty);
            set => this.SetValue(UrlTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the loaded tiles are kept for later.
        /// </summary>
        public bool CanCacheTiles
        {
            get => (bool)this.GetValue(CanCacheTilesProperty);
            set => this.SetValue(CanCacheTilesProperty, value);
        }

        /// <summary>
        /// Gets or sets the latitude and longitude at the middle of the map; panning and zooming
        /// move it.
        /// </summary>
        public MapLatLng Center
        {
            get => (MapLatLng)this.GetValue(CenterProperty);
            set => this.SetValue(CenterProperty, value);
        }

        /// <summary>
        /// Gets or sets the zoom level of the tiles shown.
        /// </summary>
        internal int Scale { get; set; } = 1;

        /// <summary>
        /// Gets or sets a value indicating whether the layer itself is moving its center.
        /// </summary>
        internal bool IsCenterUpdating { get; set; }

        private MapTileLayerLayout? TileLayout => this.Maps?.PlotArea?.MapTileLayerLayout;

        /// <inheritdoc/>
        internal override bool CanAddTooltipLayout() => this.ShowMarkerTooltip;

        /// <inheritdoc/>
        internal override bool CanRemoveTooltipLayout() => this.ShowMarkerTooltip;

        /// <inheritdoc/>
        internal override void OnTouchListener(PointerEventArgs e, ref bool handled)
        {
            if (e.Action == PointerActions.Released)
            {
                handled = this.SelectMarker(e);
            }
        }

        /// <inheritdoc/>
        internal override void UpdateSublayers(MapLayer layer)
        {
            foreach (var sublayer in this.Sublayers)
            {
                this.GenerateSublayer(sublayer);
            }

            this.InvalidateMapSublayer();
        }

        /// <inheritdoc/>
        internal override void InvalidateMapSublayer()
        {
            this.Maps?.PlotArea?.SubShapeLayerRendererView.InvalidateDrawable();
            this.Maps?.PlotArea?.SubVectorLayerRendererView.InvalidateDrawable();
        }

        /// <inheritdoc/>
        internal override void GenerateSublayer(MapSublayer mapSublayer)
        {
            mapSublayer.Maps = this.Maps;
            if (mapSublayer is MapShapeSublayer shapeSublayer && this.TileLayout is MapTileLayerLayout layout)
            {
                // Shape sublayers are projected like the tiles: a square world of the tiles' width.
                var worldSize = layout.WorldSize;
                shapeSublayer.ShapeHelper.ScaleFactor = worldSize;
                shapeSublayer.ShapeHelper.TransTransform = new Point(-layout.CenterPixel.X + (this.Maps!.PlotAreaBounds.Width / 2), -layout.CenterPixel.Y + (this.Maps.PlotAreaBounds.Height / 2));
            }

            mapSublayer.UpdateSublayer();
        }

        /// <inheritdoc/>
        internal override void UpdateMarkerPosition(MapMarker marker)
        {
            if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
            {
                marker.Position = this.ScreenPointFromLatLng(marker.Longitude, marker.Latitude);
                this.UpdateMarkerPath(marker, true);
            }
        }

        /// <inheritdoc/>
        internal override PointF ScreenPointFromLatLng(double longitude, double latitude)
        {
            return this.TileLayout?.ScreenPointFromLatLng(longitude, latitude, this.Maps!.PlotAreaBounds.Size) ?? PointF.Zero;
        }

        /// <inheritdoc/>
        internal override PointF GetScalePosition(PointF point)
        {
            return point;
        }

        private static void OnTilePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var layer = (MapTileLayer)bindable;
            if (!layer.IsCenterUpdating && layer.Maps?.PlotArea is MapPlotArea plotArea && !plotArea.PlotAreaBounds.IsEmpty)
            {
                plotArea.MapTileLayerLayout!.UpdateTiles(layer, plotArea.PlotAreaBounds.Size, plotArea.MapPanZoomListener.CurrentZoomFactor);
                layer.GenerateMarkers();
                layer.UpdateSublayers(layer);
            }
        }
    }

    /// <summary>
    /// Represents the layout of a tile layer's tiles. The world at zoom level z is a square of
    /// 256 times 2 to the z pixels in the Mercator projection; the layout keeps the pixel of the
    /// layer's center at the middle of the plot area, and shows the tiles of the whole zoom
    /// level that cover the plot area, each scaled by the zoom level's fraction. A tile whose
    /// picture cannot be loaded leaves its cell empty.
    /// </summary>
    internal sealed class MapTileLayerLayout : AbsoluteLayout
    {
        private readonly Dictionary<string, MapTile> cache = new Dictionary<string, MapTile>();

        /// <summary>
        /// Gets the zoom level, with its fraction.
        /// </summary>
        internal double Scale { get; private set; } = 1;

        /// <summary>
        /// Gets the pixel of the layer's center in the world at the zoom level.
        /// </summary>
        internal Point CenterPixel { get; private set; }

        /// <summary>
        /// Gets the width of the world at the zoom level.
        /// </summary>
        internal double WorldSize => 256 * Math.Pow(2, this.Scale);

        /// <summary>
        /// Gets the tiles shown.
        /// </summary>
        internal List<MapTile> Tiles { get; } = new List<MapTile>();

        /// <summary>
        /// Gets the pixel of a longitude and latitude in the world at the zoom level.
        /// </summary>
        internal Point GetWorldPixel(double longitude, double latitude)
        {
            var sin = Math.Sin(Math.Clamp(latitude, -85.05112878, 85.05112878) * Math.PI / 180);
            var y = 0.5 - (Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI));
            return new Point((longitude + 180) / 360 * this.WorldSize, y * this.WorldSize);
        }

        /// <summary>
        /// Gets the point of the plot area at a longitude and latitude.
        /// </summary>
        internal PointF ScreenPointFromLatLng(double longitude, double latitude, Size size)
        {
            var pixel = this.GetWorldPixel(longitude, latitude);
            return new PointF((float)(pixel.X - this.CenterPixel.X + (size.Width / 2)), (float)(pixel.Y - this.CenterPixel.Y + (size.Height / 2)));
        }

        /// <summary>
        /// Shows the tiles that cover the plot area around the layer's center at a zoom level.
        /// </summary>
        internal void UpdateTiles(MapTileLayer layer, Size size, double zoomLevel)
        {
            this.Scale = zoomLevel;
            layer.Scale = (int)Math.Floor(zoomLevel);
            this.CenterPixel = this.GetWorldPixel(layer.Center.Longitude, layer.Center.Latitude);
            this.Tiles.Clear();
            this.Clear();
            var level = layer.Scale;
            var count = 1 << level;
            var tileSize = 256 * Math.Pow(2, zoomLevel - level);
            var left = this.CenterPixel.X - (size.Width / 2);
            var top = this.CenterPixel.Y - (size.Height / 2);
            for (var row = Math.Max(0, (int)Math.Floor(top / tileSize)); row <= Math.Min(count - 1, (int)Math.Floor((top + size.Height) / tileSize)); row++)
            {
                for (var column = (int)Math.Floor(left / tileSize); column <= (int)Math.Floor((left + size.Width) / tileSize); column++)
                {
                    var x = ((column % count) + count) % count;
                    var url = layer.UrlTemplate.Replace("{z}", level.ToString(CultureInfo.InvariantCulture)).Replace("{x}", x.ToString(CultureInfo.InvariantCulture)).Replace("{y}", row.ToString(CultureInfo.InvariantCulture));
                    if (!layer.CanCacheTiles || !this.cache.TryGetValue(url, out var tile))
                    {
                        tile = new MapTile
                        {
                            TileCoordinates = new MapTileCoordinates(x, row, level),
                            ImageView = new ImageViewExt { Source = new UriImageSource { Uri = new Uri(url, UriKind.RelativeOrAbsolute), CachingEnabled = layer.CanCacheTiles } },
                        };
                        if (layer.CanCacheTiles)
                        {
                            this.cache[url] = tile;
                        }
                    }

                    tile.TileBounds = new RectF((float)((column * tileSize) - left), (float)((row * tileSize) - top), (float)tileSize, (float)tileSize);
                    AbsoluteLayout.SetLayoutBounds(tile.ImageView, tile.TileBounds);
                    this.Add(tile.ImageView);
                    tile.IsAdded = true;
                    this.Tiles.Add(tile);
                }
            }
        }

        /// <summary>
        /// Zooms the tiles to a zoom level about a point of the plot area, which keeps its place.
        /// </summary>
        internal void Zoom(MapTileLayer layer, double zoomLevel, Point origin)
        {
            var size = layer.Maps!.PlotAreaBounds.Size;
            var factor = Math.Pow(2, zoomLevel - this.Scale);
            var offset = new Point(origin.X - (size.Width / 2), origin.Y - (size.Height / 2));
            var center = new Point(((this.CenterPixel.X + offset.X) * factor) - offset.X, ((this.CenterPixel.Y + offset.Y) * factor) - offset.Y);
            this.Scale = zoomLevel;
            this.MoveCenter(layer, center, size);
        }

        /// <summary>
        /// Pans the tiles by a distance of the plot area.
        /// </summary>
        internal void Pan(MapTileLayer layer, Point translation)
        {
            this.MoveCenter(layer, new Point(this.CenterPixel.X - translation.X, this.CenterPixel.Y - translation.Y), layer.Maps!.PlotAreaBounds.Size);
        }

        // The layer's center becomes the latitude and longitude of the new center pixel.
        private void MoveCenter(MapTileLayer layer, Point pixel, Size size)
        {
            var y = 0.5 - (pixel.Y / this.WorldSize);
            var latitude = 90 - (360 * Math.Atan(Math.Exp(-y * 2 * Math.PI)) / Math.PI);
            layer.IsCenterUpdating = true;
            layer.Center = new MapLatLng(latitude, (pixel.X / this.WorldSize * 360) - 180);
            layer.IsCenterUpdating = false;
            this.UpdateTiles(layer, size, this.Scale);
        }
    }
}
