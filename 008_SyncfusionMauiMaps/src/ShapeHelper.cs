namespace Syncfusion.Maui.Maps
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Core.Internals;
    using Syncfusion.Maui.Graphics.Internals;
    using Syncfusion.Maui.Maps.Internals;
    using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

    /// <summary>
    /// Represents the shapes of a shape layer or sublayer: it reads them from the shape source,
    /// projects them onto the map at the layer's scale and translation, maps each shape's data
    /// item (the item whose primary value equals the shape's data field) and colors it through
    /// the color mappings, and keeps its selection, hover, bubbles and data labels.
    /// </summary>
    internal sealed class ShapeHelper
    {
        /// <summary>
        /// The translation of the projected shapes on the map.
        /// </summary>
        internal Point TransTransform;

        /// <summary>
        /// Set while the helper edits the layer's selected items, so the edit is not taken as the
        /// user's.
        /// </summary>
        internal bool isInternallyUpdate;

        private List<ShapeRecord> records = new List<ShapeRecord>();

        private List<DBFValues> fields = new List<DBFValues>();

        internal IMaps? Maps { get; set; }

        internal BoundingBox BoundingBox { get; private set; } = new BoundingBox();

        internal double ActualScale { get; set; } = 1;

        internal double ScaleFactor { get; set; } = 1;

        internal List<MapSegment> Segments { get; } = new List<MapSegment>();

        internal List<MapSegment> SelectedSegments { get; } = new List<MapSegment>();

        internal MapSegment? CurrentSelectedSegment { get; set; }

        internal MapSegment? PreviousSelectedSegment { get; set; }

        internal MapSegment? CurrentHoveredSegment { get; set; }

        internal MapSegment? PreviousHoveredSegment { get; set; }

        internal MapSegment? CurrentClickedShapeSegment { get; set; }

        internal Dictionary<int, MapBubble> MapBubbleCollection { get; } = new Dictionary<int, MapBubble>();

        internal MapBubble? CurrentHoveredBubble { get; set; }

        internal MapBubble? PreviousHoveredBubble { get; set; }

        internal MapBubble? CurrentClickedBubble { get; set; }

        /// <summary>
        /// Gets the blend of a selection or hover change; null when no change is shown. There is
        /// no animation here, so a change shows at once.
        /// </summary>
        internal double? AnimationValue { get; private set; }

        internal double? AnimationBubbleValue { get; private set; }

        internal double? AnimationBubbleResetValue { get; private set; }

        internal IEnumerable? ItemsSource { get; private set; }

        internal Dictionary<object, int> ItemSourceIndexKeyValues { get; } = new Dictionary<object, int>();

        #region Shape source and projection

        /// <summary>
        /// Reads the shapes of a new shape source: a shape file with its attribute table beside
        /// it, or GeoJSON, from a file, streams or an address.
        /// </summary>
        internal void OnShapesSourcePropertyChanged(object? source)
        {
            var reader = new ShapeReader();
            var dbfReader = new DBFReader();
            switch (source)
            {
                case FileMapSource file when Path.GetExtension(file.File).Equals(".shp", StringComparison.OrdinalIgnoreCase):
                    reader.ReadFromStream(File.OpenRead(file.File));
                    var dbf = Path.ChangeExtension(file.File, ".dbf");
                    if (File.Exists(dbf))
                    {
                        dbfReader.Read(File.OpenRead(dbf));
                    }

                    break;
                case FileMapSource file:
                    reader.ReadJsonFile(File.OpenRead(file.File), dbfReader);
                    break;
                case ShapeStreamMapSource streams:
                    reader.ReadFromStream(streams.ShapeStream);
                    if (streams.DbfStream != null)
                    {
                        dbfReader.Read(streams.DbfStream);
                    }

                    break;
                case JsonStreamMapSource json:
                    reader.ReadJsonFile(json.JsonStream, dbfReader);
                    break;
                case UriMapSource uri:
                    reader.ReadFromWeb(uri.Uri);
                    break;
            }

            this.records = reader.Records;
            this.fields = dbfReader.DBFFields;
            this.BoundingBox = reader.Header.BoundingBox;
        }

        /// <summary>
        /// Projects a longitude and latitude by the Mercator projection, onto a square of side 1.
        /// </summary>
        internal Point GetMercatorPoint(double longitude, double latitude)
        {
            var sin = Math.Sin(Math.Clamp(latitude, -85.05112878, 85.05112878) * Math.PI / 180);
            return new Point((longitude + 180) / 360, 0.5 - (Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)));
        }

        /// <summary>
        /// Places a cartesian point, its y axis pointing up.
        /// </summary>
        internal Point GetCartesianPoint(double x, double y)
        {
            return new Point(x, -y);
        }

        /// <summary>
        /// Gets the longitude (X) and latitude (Y) of a point of the map.
        /// </summary>
        internal Point GetLatitudeLongitudeFromPoint(Point point)
        {
            var x = (point.X - this.TransTransform.X) / this.ScaleFactor;
            var y = (point.Y - this.TransTransform.Y) / this.ScaleFactor;
            if (this.Maps?.Layer is MapShapeLayer { Geometry: MapGeometryType.Points })
            {
                return new Point(x, -y);
            }

            var latitude = (Math.Atan(Math.Exp((0.5 - y) * 2 * Math.PI)) * 360 / Math.PI) - 90;
            return new Point((x * 360) - 180, latitude);
        }

        /// <summary>
        /// Gets the point of the map at a longitude and latitude.
        /// </summary>
        internal PointF ScreenPointFromLatLng(double longitude, double latitude)
        {
            var point = this.Maps?.Layer is MapShapeLayer shapeLayer ? shapeLayer.GetPoint(longitude, latitude) : this.GetMercatorPoint(longitude, latitude);
            return new PointF((float)((point.X * this.ScaleFactor) + this.TransTransform.X), (float)((point.Y * this.ScaleFactor) + this.TransTransform.Y));
        }

        /// <summary>
        /// Builds the shapes on the map from the records, maps their data and colors them.
        /// </summary>
        internal void GenerateLayer(IShapeLayer layer)
        {
            var selectedData = this.Segments.Where(segment => segment.IsSelected).Select(segment => segment.Data ?? segment.Index).ToList();
            this.Segments.Clear();
            for (var index = 0; index < this.records.Count; index++)
            {
                var segment = new MapSegment { Index = index, Path = this.CreatePath(this.records[index]), Fields = index < this.fields.Count ? this.fields[index] : new DBFValues() };
                this.Segments.Add(segment);
            }

            this.AssignData(layer);
            this.SelectedSegments.Clear();
            foreach (var segment in this.Segments.Where(segment => selectedData.Contains(segment.Data ?? segment.Index)))
            {
                segment.IsSelected = true;
                this.SelectedSegments.Add(segment);
                this.CurrentSelectedSegment = segment;
            }

            this.FillMapSegments(layer);
            if (layer.ShowBubbles)
            {
                this.AssignBubbleColorValue(layer);
                this.AssignBubbleSize(layer);
                this.UpdateBubbleFill(layer);
                this.UpdateBubbleWidth(layer);
            }

            this.AssignDataLabelTextToSegment(layer);
            this.CustomizeLabelsForeground(layer);
        }

        /// <summary>
        /// Forgets the shapes, their data and selection; the records are kept.
        /// </summary>
        internal void Reset()
        {
            this.Segments.Clear();
            this.SelectedSegments.Clear();
            this.MapBubbleCollection.Clear();
            this.ItemSourceIndexKeyValues.Clear();
            this.CurrentSelectedSegment = this.PreviousSelectedSegment = this.CurrentHoveredSegment = this.PreviousHoveredSegment = this.CurrentClickedShapeSegment = null;
            this.CurrentHoveredBubble = this.PreviousHoveredBubble = this.CurrentClickedBubble = null;
        }

        #endregion

        #region Data and colors

        /// <summary>
        /// Gets the layer's data source.
        /// </summary>
        internal IEnumerable? GetSource(IShapeLayer layer)
        {
            return layer.DataSource as IEnumerable;
        }

        /// <summary>
        /// Maps a data item to the shape whose data field equals the item's primary value.
        /// </summary>
        internal void AssignDataToSegment(object item, IShapeLayer layer)
        {
            var key = Convert.ToString(GetValue(item, layer.PrimaryValuePath), CultureInfo.InvariantCulture);
            var segment = this.Segments.FirstOrDefault(segment => key != null && string.Equals(segment.GetField(layer.ShapeDataField), key, StringComparison.OrdinalIgnoreCase));
            if (segment != null)
            {
                segment.Data = item;
                this.ItemSourceIndexKeyValues[item] = segment.Index;
                this.UpdateDataToSegment(item, layer);
            }
        }

        /// <summary>
        /// Takes the color value of a data item into its shape.
        /// </summary>
        internal void UpdateDataToSegment(object item, IShapeLayer layer)
        {
            if (this.GetSegment(item) is MapSegment segment)
            {
                segment.ShapeColorValue = string.IsNullOrEmpty(layer.ShapeColorValuePath) ? null : GetValue(item, layer.ShapeColorValuePath);
            }
        }

        /// <summary>
        /// Colors the shape of a data item.
        /// </summary>
        internal void FillMapSegment(object item, IShapeLayer layer)
        {
            if (this.ItemSourceIndexKeyValues.TryGetValue(item, out var index) && index < this.Segments.Count)
            {
                this.CustomizeSegmentAppearance(this.Segments[index], layer);
            }
        }

        /// <summary>
        /// Colors every shape.
        /// </summary>
        internal void FillMapSegments(IShapeLayer layer)
        {
            this.Segments.ForEach(segment => this.CustomizeSegmentAppearance(segment, layer));
        }

        /// <summary>
        /// Colors every shape again.
        /// </summary>
        internal void CustomizeSegmentsAppearance(IShapeLayer layer)
        {
            this.FillMapSegments(layer);
        }

        /// <summary>
        /// Takes the data item away from its shape.
        /// </summary>
        internal void ResetMapSegment(object item)
        {
            if (this.GetSegment(item) is MapSegment segment)
            {
                segment.Data = null;
                segment.ShapeColorValue = null;
            }
        }

        /// <summary>
        /// Takes every data item away from its shape.
        /// </summary>
        internal void ResetMapSegments()
        {
            this.ItemSourceIndexKeyValues.Clear();
            foreach (var segment in this.Segments)
            {
                segment.Data = null;
                segment.ShapeColorValue = null;
            }
        }

        /// <summary>
        /// Applies a shape's fill, border and their state (normal, hovered, selected).
        /// </summary>
        internal void CustomizeSegmentAppearance(MapSegment segment, IShapeLayer layer)
        {
            segment.ShapeFill = layer.GetSegmentFill(segment) ?? Brush.Transparent;
            if (segment.IsSelected && layer.SelectedShapeStroke != null)
            {
                segment.ShapeStroke = layer.SelectedShapeStroke;
                segment.ShapeStrokeThickness = layer.SelectedShapeStrokeThickness;
            }
            else if (segment.IsHovered && layer.ShapeHoverStroke != null)
            {
                segment.ShapeStroke = layer.ShapeHoverStroke;
                segment.ShapeStrokeThickness = double.IsNaN(layer.ShapeHoverStrokeThickness) ? layer.ShapeStrokeThickness : layer.ShapeHoverStrokeThickness;
            }
            else
            {
                segment.ShapeStroke = layer.ShapeStroke ?? Brush.Transparent;
                segment.ShapeStrokeThickness = layer.ShapeStrokeThickness;
            }
        }

        /// <summary>
        /// Gets the color that the color mappings give a shape's color value: an equal mapping
        /// matches the value's text, a range mapping a number from its From to its To. Without a
        /// matching mapping, the layer's fill.
        /// </summary>
        internal Brush? GetSegmentFill(MapSegment segment, IShapeLayer layer)
        {
            var color = GetMappedColor(segment.ShapeColorValue, layer.ColorMappings);
            return color != null ? new SolidColorBrush(color) : layer.ShapeFill;
        }

        /// <summary>
        /// Applies a new data source to the shapes.
        /// </summary>
        /// <returns>Whether the map must be redrawn.</returns>
        internal bool OnDataSourcePropertyChanged(IShapeLayer layer, object? newValue)
        {
            if (this.Segments.Count == 0)
            {
                return false;
            }

            this.ResetMapSegments();
            this.AssignData(layer);
            this.FillMapSegments(layer);
            return true;
        }

        /// <summary>
        /// Applies a new shape color value path.
        /// </summary>
        /// <returns>Whether the map must be redrawn.</returns>
        internal bool OnShapeColorValuePathPropertyChanged(IShapeLayer layer, object? newValue)
        {
            return this.OnDataSourcePropertyChanged(layer, newValue);
        }

        /// <summary>
        /// Applies a new primary value path or shape data field.
        /// </summary>
        /// <returns>Whether the map must be redrawn.</returns>
        internal bool OnPrimaryValuePathPropertyChanged(IShapeLayer layer, object? newValue)
        {
            return this.OnDataSourcePropertyChanged(layer, newValue);
        }

        /// <summary>
        /// Applies a change of the layer's fill or border.
        /// </summary>
        /// <returns>Whether the map must be redrawn.</returns>
        internal bool OnShapeCustomizePropertiesChanged(IShapeLayer layer)
        {
            this.FillMapSegments(layer);
            return this.Segments.Count > 0;
        }

        #endregion

        #region Selection and hover

        /// <summary>
        /// Selects or deselects the shape that a tap hits, as the selection mode says, updates the
        /// layer's selected items and raises the shape selected event.
        /// </summary>
        internal void SelectionEnable(ref bool isShapeTooltipBelow, IShapeLayer layer, PointerEventArgs e)
        {
            var segment = this.HitSegment(e.TouchPoint);
            this.CurrentClickedShapeSegment = segment;
            if (segment == null)
            {
                return;
            }

            this.SetSelection(segment, !segment.IsSelected, layer);
            this.InvalidateMapShape();
        }

        /// <summary>
        /// Finds the shape that a tap hits, for its tooltip, without selecting it.
        /// </summary>
        internal void SelectionDisable(ref bool isShapeTooltipBelow, IShapeLayer layer, PointerEventArgs e)
        {
            this.CurrentClickedShapeSegment = this.HitSegment(e.TouchPoint);
        }

        /// <summary>
        /// Finds the bubble that a tap hits, and whether tooltips go below the touch for lack of
        /// room above it.
        /// </summary>
        internal void CheckCurrentElement(ref bool isShapeTooltipBelow, ref bool isBubbleTooltipBelow, PointerEventArgs e)
        {
            this.CurrentClickedBubble = this.HitBubble(e.TouchPoint);
            isShapeTooltipBelow = isBubbleTooltipBelow = e.TouchPoint.Y < 50;
        }

        /// <summary>
        /// Selects, or deselects when it is selected, the shape of a data item.
        /// </summary>
        internal void SelectShape(object item, IShapeLayer layer)
        {
            if (this.GetSegment(item) is MapSegment segment)
            {
                this.SetSelection(segment, !segment.IsSelected, layer, false);
            }
        }

        /// <summary>
        /// Deselects every shape.
        /// </summary>
        internal void ResetMapSelectedShapes(IShapeLayer layer)
        {
            foreach (var segment in this.Segments.Where(segment => segment.IsSelected))
            {
                segment.IsSelected = false;
                this.CustomizeSegmentAppearance(segment, layer);
            }

            this.SelectedSegments.Clear();
            this.CurrentSelectedSegment = this.PreviousSelectedSegment = null;
        }

        /// <summary>
        /// Hovers the shape and the bubble under a mouse pointer.
        /// </summary>
        /// <returns>Whether the shape and bubble tooltips go below the pointer.</returns>
        internal (bool, bool, bool) OnPointerMoved(PointerEventArgs e, IShapeLayer layer)
        {
            var segment = this.HitSegment(e.TouchPoint);
            if (segment != this.CurrentHoveredSegment)
            {
                this.ResetHoveredSegments(layer);
                if (segment != null)
                {
                    segment.IsHovered = true;
                    segment.OldShapeFill = segment.ShapeFill;
                    segment.OldShapeStroke = segment.ShapeStroke;
                    this.CurrentHoveredSegment = segment;
                    this.CustomizeSegmentAppearance(segment, layer);
                    this.InvalidateMapShape();
                }
            }

            var bubble = this.HitBubble(e.TouchPoint);
            if (bubble != this.CurrentHoveredBubble)
            {
                if (this.CurrentHoveredBubble != null)
                {
                    this.CurrentHoveredBubble.IsBubbleHovered = false;
                }

                this.PreviousHoveredBubble = this.CurrentHoveredBubble;
                this.CurrentHoveredBubble = bubble;
                if (bubble != null)
                {
                    bubble.IsBubbleHovered = true;
                }

                this.AnimationBubbleValue = layer.BubbleSettings.Opacity;
                this.InvalidateMapBubbles();
            }

            var below = e.TouchPoint.Y < 50;
            return (below, below, below);
        }

        /// <summary>
        /// Ends the hover of the hovered shape.
        /// </summary>
        internal void ResetHoveredSegments(IShapeLayer layer)
        {
            if (this.CurrentHoveredSegment != null)
            {
                this.CurrentHoveredSegment.IsHovered = false;
                this.CustomizeSegmentAppearance(this.CurrentHoveredSegment, layer);
                this.PreviousHoveredSegment = this.CurrentHoveredSegment;
                this.CurrentHoveredSegment = null;
                this.InvalidateMapShape();
            }
        }

        #endregion

        #region Tooltip

        /// <summary>
        /// Gets whether a layer shows the tooltips of an element.
        /// </summary>
        internal bool CanShowTooltip(ActiveElement element, IShapeLayer layer)
        {
            return element == ActiveElement.Shape ? layer.ShowShapeTooltip : element == ActiveElement.Bubble && layer.ShowBubbleTooltip;
        }

        /// <summary>
        /// Shows the tooltip of a shape or bubble at a point: its template, or the data item's
        /// primary value.
        /// </summary>
        internal void ShowTooltip(ActiveElement element, Point point, bool isShowBelow, IShapeLayer layer, MapSegment? segment, MapBubble? bubble)
        {
            if (this.Maps?.Layer is not MapLayer mapLayer)
            {
                return;
            }

            var shape = segment ?? (bubble != null && bubble.Index < this.Segments.Count ? this.Segments[bubble.Index] : null);
            var settings = element == ActiveElement.Bubble ? layer.BubbleTooltipSettings : layer.ShapeTooltipSettings;
            var info = mapLayer.SetTooltipInfo(new MapTooltipInfo { DataItem = shape?.Data }, settings);
            mapLayer.CreateMapTooltip();
            var template = element == ActiveElement.Bubble ? layer.BubbleTooltipTemplate : layer.ShapeTooltipTemplate;
            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(info.DataItem, mapLayer);
            }

            var tooltip = mapLayer.MapTooltip!;
            tooltip.BindingContext = info;
            tooltip.Content = mapLayer.GetTemplateView(info, element, template, layer, Convert.ToString(GetValue(info.DataItem, layer.PrimaryValuePath), CultureInfo.CurrentCulture));
            tooltip.Background = info.Background ?? Brush.Black;
            tooltip.Duration = settings.Duration.TotalSeconds;
            tooltip.Position = isShowBelow ? TooltipPosition.Bottom : TooltipPosition.Auto;
            tooltip.Show(this.Maps.PlotAreaBounds, new Rect(point, new Size(1, 1)), true);
        }

        #endregion

        #region Bubbles

        /// <summary>
        /// Gives each shape with a data item a bubble sized by the item's size value.
        /// </summary>
        internal void AssignBubbleSize(IShapeLayer layer)
        {
            this.MapBubbleCollection.Clear();
            var settings = layer.BubbleSettings;
            foreach (var segment in this.Segments.Where(segment => segment.Data != null))
            {
                var size = GetValue(segment.Data, settings.SizeValuePath);
                if (size != null)
                {
                    this.MapBubbleCollection[segment.Index] = new MapBubble { Index = segment.Index, BubbleSize = Convert.ToDouble(size, CultureInfo.InvariantCulture) };
                }
            }

            this.CalculateSizeRatio(layer);
            this.AssignBubbleColorValue(layer);
        }

        /// <summary>
        /// Finds the least and greatest size values of the bubbles.
        /// </summary>
        internal void CalculateSizeRatio(IShapeLayer layer)
        {
            var sizes = this.MapBubbleCollection.Values.Select(bubble => bubble.BubbleSize).ToList();
            layer.BubbleSettings.MinValue = sizes.Count > 0 ? sizes.Min() : 0;
            layer.BubbleSettings.MaxValue = sizes.Count > 0 ? sizes.Max() : 0;
        }

        /// <summary>
        /// Takes each bubble's color value from its data item.
        /// </summary>
        internal void AssignBubbleColorValue(IShapeLayer layer)
        {
            foreach (var bubble in this.MapBubbleCollection.Values)
            {
                bubble.BubbleColorValue = GetValue(this.Segments[bubble.Index].Data, layer.BubbleSettings.ColorValuePath);
            }
        }

        /// <summary>
        /// Colors each bubble by the bubble color mappings, or the bubble fill.
        /// </summary>
        internal void UpdateBubbleFill(IShapeLayer layer)
        {
            foreach (var bubble in this.MapBubbleCollection.Values)
            {
                var color = GetMappedColor(bubble.BubbleColorValue, layer.BubbleSettings.ColorMappings);
                bubble.BubbleFill = color != null ? new SolidColorBrush(color) : layer.BubbleSettings.Fill;
                bubble.OldBubbleFill = bubble.BubbleFill;
            }
        }

        /// <summary>
        /// Sizes each bubble between the least and greatest bubble size by its size value, and
        /// centers it on its shape.
        /// </summary>
        internal void UpdateBubbleWidth(IShapeLayer layer)
        {
            var settings = layer.BubbleSettings;
            foreach (var bubble in this.MapBubbleCollection.Values)
            {
                var share = settings.MaxValue > settings.MinValue ? (bubble.BubbleSize - settings.MinValue) / (settings.MaxValue - settings.MinValue) : 1;
                bubble.BubbleWidth = (float)(settings.MinSize + ((settings.MaxSize - settings.MinSize) * share));
                bubble.MidPoint = this.Segments[bubble.Index].Path.Bounds.Center;
            }
        }

        /// <summary>
        /// Draws a bubble.
        /// </summary>
        internal static void DrawBubble(MapBubble bubble, ICanvas canvas, Color stroke, float thickness, float opacity)
        {
            canvas.Alpha = opacity;
            canvas.FillColor = bubble.BubbleFill.ToColor();
            canvas.StrokeColor = stroke;
            canvas.StrokeSize = thickness;
            var radius = bubble.BubbleWidth / 2;
            canvas.FillCircle(bubble.MidPoint, radius);
            canvas.DrawCircle(bubble.MidPoint, radius);
        }

        /// <summary>
        /// Redraws the bubbles.
        /// </summary>
        internal void InvalidateMapBubbles()
        {
            this.Maps?.PlotArea?.BubbleRendererView?.InvalidateDrawable();
        }

        #endregion

        #region Data labels

        /// <summary>
        /// Takes each shape's label from the data label path: a value of its data item, or else
        /// an attribute of the shape.
        /// </summary>
        internal void AssignDataLabelTextToSegment(IShapeLayer layer)
        {
            var path = layer.DataLabelSettings.DataLabelPath;
            foreach (var segment in this.Segments)
            {
                var text = Convert.ToString(GetValue(segment.Data, path), CultureInfo.CurrentCulture) ?? segment.GetField(path) ?? string.Empty;
                segment.SourceDataLabelText = segment.DataLabelText = text;
            }

            this.UpdateDataLabels(layer);
        }

        /// <summary>
        /// Gives each label a text color: the label style's, or else black on a light shape and
        /// white on a dark one.
        /// </summary>
        internal void CustomizeLabelsForeground(IShapeLayer layer)
        {
            var textColor = layer.DataLabelSettings.DataLabelStyle.TextColor;
            foreach (var segment in this.Segments)
            {
                var fill = segment.ShapeFill.ToColor();
                segment.LabelColor = textColor ?? (fill.GetLuminosity() > 0.5 ? Colors.Black : Colors.White);
            }
        }

        /// <summary>
        /// Fits each label to its shape as the overflow mode says.
        /// </summary>
        internal void UpdateDataLabels(IShapeLayer layer)
        {
            var settings = layer.DataLabelSettings;
            foreach (var segment in this.Segments)
            {
                var text = segment.SourceDataLabelText;
                var width = segment.Path.Bounds.Width;
                var fontSize = (float)settings.DataLabelStyle.FontSize;
                if (settings.OverflowMode != MapLabelOverflowMode.Visible && text.Measure(fontSize).Width > width)
                {
                    while (settings.OverflowMode == MapLabelOverflowMode.Trim && text.Length > 0 && (text + "...").Measure(fontSize).Width > width)
                    {
                        text = text.Substring(0, text.Length - 1);
                    }

                    text = settings.OverflowMode == MapLabelOverflowMode.Trim && text.Length > 0 ? text + "..." : string.Empty;
                }

                segment.DataLabelText = text;
            }
        }

        /// <summary>
        /// Applies the data labels being shown or hidden.
        /// </summary>
        /// <returns>Whether the map must be redrawn.</returns>
        internal bool OnShowDataLabelsPropertyChanged(IShapeLayer layer, object newValue)
        {
            if ((bool)newValue)
            {
                this.AssignDataLabelTextToSegment(layer);
                this.CustomizeLabelsForeground(layer);
            }

            return this.Segments.Count > 0;
        }

        /// <summary>
        /// Draws the labels at the middle of their shapes.
        /// </summary>
        internal void DrawLabels(ICanvas canvas, IShapeLayer layer)
        {
            if (!layer.ShowDataLabels)
            {
                return;
            }

            var style = layer.DataLabelSettings.DataLabelStyle;
            foreach (var segment in this.Segments.Where(segment => segment.DataLabelText.Length > 0))
            {
                var center = segment.Path.Bounds.Center;
                canvas.FontColor = segment.LabelColor ?? Colors.Black;
                canvas.FontSize = (float)style.FontSize;
                canvas.DrawString(segment.DataLabelText, center.X, center.Y, HorizontalAlignment.Center);
            }
        }

        #endregion

        #region Redraw

        /// <summary>
        /// Redraws the shapes.
        /// </summary>
        internal void InvalidateMapShape()
        {
            this.Maps?.PlotArea?.MapRendererView?.InvalidateDrawable();
        }

        /// <summary>
        /// Redraws the sublayers.
        /// </summary>
        internal void InvalidateMapSublayer()
        {
            this.Maps?.PlotArea?.SubShapeLayerRendererView?.InvalidateDrawable();
            this.Maps?.PlotArea?.SubVectorLayerRendererView?.InvalidateDrawable();
        }

        #endregion

        private static object? GetValue(object? item, string? path)
        {
            return item == null || string.IsNullOrEmpty(path) ? null : item.GetType().GetProperty(path)?.GetValue(item);
        }

        private static Color? GetMappedColor(object? value, IEnumerable<ColorMapping>? mappings)
        {
            if (value == null || mappings == null)
            {
                return null;
            }

            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            var isNumber = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number);
            foreach (var mapping in mappings)
            {
                if ((mapping is EqualColorMapping equal && string.Equals(equal.Value, text, StringComparison.OrdinalIgnoreCase))
                    || (mapping is RangeColorMapping range && isNumber && number >= range.From && number <= range.To))
                {
                    return mapping.Color;
                }
            }

            return null;
        }

        private void AssignData(IShapeLayer layer)
        {
            this.ItemsSource = this.GetSource(layer);
            if (this.ItemsSource == null || string.IsNullOrEmpty(layer.PrimaryValuePath) || string.IsNullOrEmpty(layer.ShapeDataField))
            {
                return;
            }

            foreach (var item in this.ItemsSource)
            {
                this.AssignDataToSegment(item, layer);
            }
        }

        private MapSegment? GetSegment(object item)
        {
            return this.ItemSourceIndexKeyValues.TryGetValue(item, out var index) && index < this.Segments.Count ? this.Segments[index]
                : this.Segments.FirstOrDefault(segment => Equals(segment.Data, item));
        }

        private MapSegment? HitSegment(Point point)
        {
            return this.Segments.LastOrDefault(segment => segment.Path.Closed ? segment.Path.Contains(point) : segment.Path.Bounds.Inflate(2, 2).Contains(point));
        }

        private MapBubble? HitBubble(Point point)
        {
            return this.MapBubbleCollection.Values.LastOrDefault(bubble => bubble.MidPoint.Distance(point) <= bubble.BubbleWidth / 2);
        }

        private void SetSelection(MapSegment segment, bool isSelected, IShapeLayer layer, bool byTap = true)
        {
            if (isSelected && layer.SelectionMode == MapSelectionMode.Single)
            {
                foreach (var other in this.SelectedSegments.Where(other => other != segment).ToList())
                {
                    this.SetSelection(other, false, layer, byTap);
                }
            }

            segment.OldShapeFill = segment.ShapeFill;
            segment.OldShapeStroke = segment.ShapeStroke;
            segment.IsSelected = isSelected;
            if (isSelected)
            {
                this.SelectedSegments.Add(segment);
                this.PreviousSelectedSegment = this.CurrentSelectedSegment;
                this.CurrentSelectedSegment = segment;
            }
            else
            {
                this.SelectedSegments.Remove(segment);
                if (this.CurrentSelectedSegment == segment)
                {
                    this.CurrentSelectedSegment = null;
                }
            }

            this.CustomizeSegmentAppearance(segment, layer);
            if (!byTap)
            {
                return;
            }

            if (segment.Data != null)
            {
                this.isInternallyUpdate = true;
                if (isSelected)
                {
                    layer.SelectedItems.Add(segment.Data);
                }
                else
                {
                    layer.SelectedItems.Remove(segment.Data);
                }

                this.isInternallyUpdate = false;
            }

            layer.ShapeSelected?.Invoke(layer, new ShapeSelectedEventArgs { SelectedItem = segment.Data, SelectedStatus = isSelected });
        }

        // A polygon's parts are closed rings and a polyline's are open runs; a point is a small circle.
        private PathF CreatePath(ShapeRecord record)
        {
            var path = new PathF();
            if (record.ShapeType == MapShapeType.Point || record.ShapeType == MapShapeType.Multipoint)
            {
                foreach (var point in record.Points)
                {
                    path.AppendCircle(this.ScreenPointFromLatLng(point.X, point.Y), 4);
                }

                return path;
            }

            var starts = record.Parts.Count > 0 ? record.Parts : new List<int> { 0 };
            for (var part = 0; part < starts.Count; part++)
            {
                var end = part + 1 < starts.Count ? starts[part + 1] : record.Points.Count;
                for (var index = starts[part]; index < end; index++)
                {
                    var point = this.ScreenPointFromLatLng(record.Points[index].X, record.Points[index].Y);
                    if (index == starts[part])
                    {
                        path.MoveTo(point);
                    }
                    else
                    {
                        path.LineTo(point);
                    }
                }

                if (record.ShapeType == MapShapeType.Polygon)
                {
                    path.Close();
                }
            }

            return path;
        }
    }
}
