namespace Syncfusion.Maui.Maps
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Core.Internals;
    using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

    /// <summary>
    /// Represents a sublayer of shapes on a shape layer: its own shapes, read from its shape source
    /// and placed at the layer's scale and translation, with their data, color mappings, selection,
    /// bubbles and labels.
    /// </summary>
    public sealed class MapShapeSublayer : MapSublayer, IShapeLayer
    {
        /// <summary>Identifies the <see cref="ShapesSource"/> bindable property.</summary>
        public static readonly BindableProperty ShapesSourceProperty = BindableProperty.Create(nameof(ShapesSource), typeof(MapSource), typeof(MapShapeSublayer), null, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="DataSource"/> bindable property.</summary>
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(object), typeof(MapShapeSublayer), null, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="ShapeDataField"/> bindable property.</summary>
        public static readonly BindableProperty ShapeDataFieldProperty = BindableProperty.Create(nameof(ShapeDataField), typeof(string), typeof(MapShapeSublayer), string.Empty, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="PrimaryValuePath"/> bindable property.</summary>
        public static readonly BindableProperty PrimaryValuePathProperty = BindableProperty.Create(nameof(PrimaryValuePath), typeof(string), typeof(MapShapeSublayer), string.Empty, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="ShapeColorValuePath"/> bindable property.</summary>
        public static readonly BindableProperty ShapeColorValuePathProperty = BindableProperty.Create(nameof(ShapeColorValuePath), typeof(string), typeof(MapShapeSublayer), string.Empty, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="ColorMappings"/> bindable property.</summary>
        public static readonly BindableProperty ColorMappingsProperty = BindableProperty.Create(nameof(ColorMappings), typeof(ObservableCollection<ColorMapping>), typeof(MapShapeSublayer), null, defaultValueCreator: bindable => new ObservableCollection<ColorMapping>());

        /// <summary>Identifies the <see cref="ShapeFill"/> bindable property.</summary>
        public static readonly BindableProperty ShapeFillProperty = BindableProperty.Create(nameof(ShapeFill), typeof(Brush), typeof(MapShapeSublayer), null, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="ShapeStroke"/> bindable property.</summary>
        public static readonly BindableProperty ShapeStrokeProperty = BindableProperty.Create(nameof(ShapeStroke), typeof(Brush), typeof(MapShapeSublayer), null, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="ShapeStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty ShapeStrokeThicknessProperty = BindableProperty.Create(nameof(ShapeStrokeThickness), typeof(double), typeof(MapShapeSublayer), 1d, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="SelectedShapeFill"/> bindable property.</summary>
        public static readonly BindableProperty SelectedShapeFillProperty = BindableProperty.Create(nameof(SelectedShapeFill), typeof(Brush), typeof(MapShapeSublayer), null, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="SelectedShapeStroke"/> bindable property.</summary>
        public static readonly BindableProperty SelectedShapeStrokeProperty = BindableProperty.Create(nameof(SelectedShapeStroke), typeof(Brush), typeof(MapShapeSublayer), null, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="SelectedShapeStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty SelectedShapeStrokeThicknessProperty = BindableProperty.Create(nameof(SelectedShapeStrokeThickness), typeof(double), typeof(MapShapeSublayer), 1d, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="ShapeHoverFill"/> bindable property.</summary>
        public static readonly BindableProperty ShapeHoverFillProperty = BindableProperty.Create(nameof(ShapeHoverFill), typeof(Brush), typeof(MapShapeSublayer), null, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="ShapeHoverStroke"/> bindable property.</summary>
        public static readonly BindableProperty ShapeHoverStrokeProperty = BindableProperty.Create(nameof(ShapeHoverStroke), typeof(Brush), typeof(MapShapeSublayer), null, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="ShapeHoverStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty ShapeHoverStrokeThicknessProperty = BindableProperty.Create(nameof(ShapeHoverStrokeThickness), typeof(double), typeof(MapShapeSublayer), double.NaN, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="EnableSelection"/> bindable property.</summary>
        public static readonly BindableProperty EnableSelectionProperty = BindableProperty.Create(nameof(EnableSelection), typeof(bool), typeof(MapShapeSublayer), false);

        /// <summary>Identifies the <see cref="SelectionMode"/> bindable property.</summary>
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(MapSelectionMode), typeof(MapShapeSublayer), MapSelectionMode.Single);

        /// <summary>Identifies the <see cref="SelectedItems"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(MapShapeSublayer), null, defaultValueCreator: bindable => new ObservableCollection<object>());

        /// <summary>Identifies the <see cref="ShowDataLabels"/> bindable property.</summary>
        public static readonly BindableProperty ShowDataLabelsProperty = BindableProperty.Create(nameof(ShowDataLabels), typeof(bool), typeof(MapShapeSublayer), false, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="DataLabelSettings"/> bindable property.</summary>
        public static readonly BindableProperty DataLabelSettingsProperty = BindableProperty.Create(nameof(DataLabelSettings), typeof(MapDataLabelSettings), typeof(MapShapeSublayer), null, defaultValueCreator: bindable => new MapDataLabelSettings());

        /// <summary>Identifies the <see cref="ShowBubbles"/> bindable property.</summary>
        public static readonly BindableProperty ShowBubblesProperty = BindableProperty.Create(nameof(ShowBubbles), typeof(bool), typeof(MapShapeSublayer), false, propertyChanged: OnShapePropertyChanged);

        /// <summary>Identifies the <see cref="BubbleSettings"/> bindable property.</summary>
        public static readonly BindableProperty BubbleSettingsProperty = BindableProperty.Create(nameof(BubbleSettings), typeof(MapBubbleSettings), typeof(MapShapeSublayer), null, defaultValueCreator: bindable => new MapBubbleSettings());

        /// <summary>Identifies the <see cref="ShowShapeTooltip"/> bindable property.</summary>
        public static readonly BindableProperty ShowShapeTooltipProperty = BindableProperty.Create(nameof(ShowShapeTooltip), typeof(bool), typeof(MapShapeSublayer), false);

        /// <summary>Identifies the <see cref="ShowBubbleTooltip"/> bindable property.</summary>
        public static readonly BindableProperty ShowBubbleTooltipProperty = BindableProperty.Create(nameof(ShowBubbleTooltip), typeof(bool), typeof(MapShapeSublayer), false);

        /// <summary>Identifies the <see cref="ShapeTooltipTemplate"/> bindable property.</summary>
        public static readonly BindableProperty ShapeTooltipTemplateProperty = BindableProperty.Create(nameof(ShapeTooltipTemplate), typeof(DataTemplate), typeof(MapShapeSublayer), null);

        /// <summary>Identifies the <see cref="BubbleTooltipTemplate"/> bindable property.</summary>
        public static readonly BindableProperty BubbleTooltipTemplateProperty = BindableProperty.Create(nameof(BubbleTooltipTemplate), typeof(DataTemplate), typeof(MapShapeSublayer), null);

        /// <summary>Identifies the <see cref="ShapeTooltipSettings"/> bindable property.</summary>
        public static readonly BindableProperty ShapeTooltipSettingsProperty = BindableProperty.Create(nameof(ShapeTooltipSettings), typeof(MapTooltipSettings), typeof(MapShapeSublayer), null, defaultValueCreator: bindable => new MapTooltipSettings());

        /// <summary>Identifies the <see cref="BubbleTooltipSettings"/> bindable property.</summary>
        public static readonly BindableProperty BubbleTooltipSettingsProperty = BindableProperty.Create(nameof(BubbleTooltipSettings), typeof(MapTooltipSettings), typeof(MapShapeSublayer), null, defaultValueCreator: bindable => new MapTooltipSettings());

        /// <summary>
        /// Occurs when a shape of the sublayer is selected or deselected by a tap.
        /// </summary>
        public event EventHandler<ShapeSelectedEventArgs>? ShapeSelected;

        /// <summary>Gets or sets the source of the sublayer's shapes: a shape file or GeoJSON.</summary>
        public MapSource? ShapesSource
        {
            get => (MapSource?)this.GetValue(ShapesSourceProperty);
            set => this.SetValue(ShapesSourceProperty, value);
        }

        /// <summary>Gets or sets the data items that the shapes show.</summary>
        public object? DataSource
        {
            get => (object?)this.GetValue(DataSourceProperty);
            set => this.SetValue(DataSourceProperty, value);
        }

        /// <summary>Gets or sets the name of the shape attribute that a data item's primary value matches.</summary>
        public string ShapeDataField
        {
            get => (string)this.GetValue(ShapeDataFieldProperty);
            set => this.SetValue(ShapeDataFieldProperty, value);
        }

        /// <summary>Gets or sets the name of the data item's value that matches its shape.</summary>
        public string PrimaryValuePath
        {
            get => (string)this.GetValue(PrimaryValuePathProperty);
            set => this.SetValue(PrimaryValuePathProperty, value);
        }

        /// <summary>Gets or sets the name of the data item's value that the color mappings map.</summary>
        public string ShapeColorValuePath
        {
            get => (string)this.GetValue(ShapeColorValuePathProperty);
            set => this.SetValue(ShapeColorValuePathProperty, value);
        }

        /// <summary>Gets or sets the color mappings of the shapes.</summary>
        public ObservableCollection<ColorMapping> ColorMappings
        {
            get => (ObservableCollection<ColorMapping>)this.GetValue(ColorMappingsProperty);
            set => this.SetValue(ColorMappingsProperty, value);
        }

        /// <summary>Gets or sets the fill of a shape that no color mapping colors.</summary>
        public Brush? ShapeFill
        {
            get => (Brush?)this.GetValue(ShapeFillProperty);
            set => this.SetValue(ShapeFillProperty, value);
        }

        /// <summary>Gets or sets the shapes' border.</summary>
        public Brush? ShapeStroke
        {
            get => (Brush?)this.GetValue(ShapeStrokeProperty);
            set => this.SetValue(ShapeStrokeProperty, value);
        }

        /// <summary>Gets or sets the width of the shapes' border.</summary>
        public double ShapeStrokeThickness
        {
            get => (double)this.GetValue(ShapeStrokeThicknessProperty);
            set => this.SetValue(ShapeStrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the fill of a selected shape.</summary>
        public Brush? SelectedShapeFill
        {
            get => (Brush?)this.GetValue(SelectedShapeFillProperty);
            set => this.SetValue(SelectedShapeFillProperty, value);
        }

        /// <summary>Gets or sets the border of a selected shape.</summary>
        public Brush? SelectedShapeStroke
        {
            get => (Brush?)this.GetValue(SelectedShapeStrokeProperty);
            set => this.SetValue(SelectedShapeStrokeProperty, value);
        }

        /// <summary>Gets or sets the border width of a selected shape.</summary>
        public double SelectedShapeStrokeThickness
        {
            get => (double)this.GetValue(SelectedShapeStrokeThicknessProperty);
            set => this.SetValue(SelectedShapeStrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the fill of a hovered shape.</summary>
        public Brush? ShapeHoverFill
        {
            get => (Brush?)this.GetValue(ShapeHoverFillProperty);
            set => this.SetValue(ShapeHoverFillProperty, value);
        }

        /// <summary>Gets or sets the border of a hovered shape.</summary>
        public Brush? ShapeHoverStroke
        {
            get => (Brush?)this.GetValue(ShapeHoverStrokeProperty);
            set => this.SetValue(ShapeHoverStrokeProperty, value);
        }

        /// <summary>Gets or sets the border width of a hovered shape.</summary>
        public double ShapeHoverStrokeThickness
        {
            get => (double)this.GetValue(ShapeHoverStrokeThicknessProperty);
            set => this.SetValue(ShapeHoverStrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a tap selects a shape.</summary>
        public bool EnableSelection
        {
            get => (bool)this.GetValue(EnableSelectionProperty);
            set => this.SetValue(EnableSelectionProperty, value);
        }

        /// <summary>Gets or sets how many shapes can be selected.</summary>
        public MapSelectionMode SelectionMode
        {
            get => (MapSelectionMode)this.GetValue(SelectionModeProperty);
            set => this.SetValue(SelectionModeProperty, value);
        }

        /// <summary>Gets or sets the data items of the selected shapes.</summary>
        public ObservableCollection<object> SelectedItems
        {
            get => (ObservableCollection<object>)this.GetValue(SelectedItemsProperty);
            set => this.SetValue(SelectedItemsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the shapes show data labels.</summary>
        public bool ShowDataLabels
        {
            get => (bool)this.GetValue(ShowDataLabelsProperty);
            set => this.SetValue(ShowDataLabelsProperty, value);
        }

        /// <summary>Gets or sets the data labels' settings.</summary>
        public MapDataLabelSettings DataLabelSettings
        {
            get => (MapDataLabelSettings)this.GetValue(DataLabelSettingsProperty);
            set => this.SetValue(DataLabelSettingsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the shapes show bubbles.</summary>
        public bool ShowBubbles
        {
            get => (bool)this.GetValue(ShowBubblesProperty);
            set => this.SetValue(ShowBubblesProperty, value);
        }

        /// <summary>Gets or sets the bubbles' settings.</summary>
        public MapBubbleSettings BubbleSettings
        {
            get => (MapBubbleSettings)this.GetValue(BubbleSettingsProperty);
            set => this.SetValue(BubbleSettingsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a tapped shape shows its tooltip.</summary>
        public bool ShowShapeTooltip
        {
            get => (bool)this.GetValue(ShowShapeTooltipProperty);
            set => this.SetValue(ShowShapeTooltipProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a tapped bubble shows its tooltip.</summary>
        public bool ShowBubbleTooltip
        {
            get => (bool)this.GetValue(ShowBubbleTooltipProperty);
            set => this.SetValue(ShowBubbleTooltipProperty, value);
        }

        /// <summary>Gets or sets the template of the shapes' tooltip.</summary>
        public DataTemplate? ShapeTooltipTemplate
        {
            get => (DataTemplate?)this.GetValue(ShapeTooltipTemplateProperty);
            set => this.SetValue(ShapeTooltipTemplateProperty, value);
        }

        /// <summary>Gets or sets the template of the bubbles' tooltip.</summary>
        public DataTemplate? BubbleTooltipTemplate
        {
            get => (DataTemplate?)this.GetValue(BubbleTooltipTemplateProperty);
            set => this.SetValue(BubbleTooltipTemplateProperty, value);
        }

        /// <summary>Gets or sets the appearance of the shapes' tooltip.</summary>
        public MapTooltipSettings ShapeTooltipSettings
        {
            get => (MapTooltipSettings)this.GetValue(ShapeTooltipSettingsProperty);
            set => this.SetValue(ShapeTooltipSettingsProperty, value);
        }

        /// <summary>Gets or sets the appearance of the bubbles' tooltip.</summary>
        public MapTooltipSettings BubbleTooltipSettings
        {
            get => (MapTooltipSettings)this.GetValue(BubbleTooltipSettingsProperty);
            set => this.SetValue(BubbleTooltipSettingsProperty, value);
        }

        IMaps? IShapeLayer.Maps => this.Maps;

        EventHandler<ShapeSelectedEventArgs>? IShapeLayer.ShapeSelected => this.ShapeSelected;

        /// <summary>
        /// Gets the sublayer's shapes.
        /// </summary>
        internal ShapeHelper ShapeHelper { get; } = new ShapeHelper();

        /// <inheritdoc/>
        Brush? IShapeLayer.GetSegmentFill(MapSegment segment)
        {
            if (segment.IsSelected && this.SelectedShapeFill != null)
            {
                return this.SelectedShapeFill;
            }

            return segment.IsHovered && this.ShapeHoverFill != null ? this.ShapeHoverFill : this.ShapeHelper.GetSegmentFill(segment, this);
        }

        /// <inheritdoc/>
        void IShapeLayer.CustomizeSegmentAppearance(MapSegment segment) => this.ShapeHelper.CustomizeSegmentAppearance(segment, this);

        /// <summary>
        /// Selects the shape that a released pointer hits, when selection is on.
        /// </summary>
        /// <returns>Whether a shape was hit.</returns>
        internal bool OnPointerReleased(PointerEventArgs e)
        {
            var isBelow = false;
            if (this.EnableSelection)
            {
                this.ShapeHelper.SelectionEnable(ref isBelow, this, e);
            }
            else
            {
                this.ShapeHelper.SelectionDisable(ref isBelow, this, e);
            }

            if (this.ShapeHelper.CurrentClickedShapeSegment != null && this.ShowShapeTooltip)
            {
                this.ShapeHelper.ShowTooltip(ActiveElement.Shape, e.TouchPoint, isBelow, this, this.ShapeHelper.CurrentClickedShapeSegment, null);
            }

            this.Maps?.PlotArea?.SubShapeLayerRendererView?.InvalidateDrawable();
            return this.ShapeHelper.CurrentClickedShapeSegment != null;
        }

        /// <summary>
        /// Hovers the shape under a mouse pointer.
        /// </summary>
        /// <returns>Whether a shape is hovered.</returns>
        internal bool OnPointerMoved(PointerEventArgs e)
        {
            if (e.PointerDeviceType == PointerDeviceType.Mouse)
            {
                this.ShapeHelper.OnPointerMoved(e, this);
                this.Maps?.PlotArea?.SubShapeLayerRendererView?.InvalidateDrawable();
            }

            return this.ShapeHelper.CurrentHoveredSegment != null;
        }

        /// <summary>
        /// Draws the sublayer's bubbles.
        /// </summary>
        internal void DrawBubbles(ICanvas canvas)
        {
            if (!this.ShowBubbles)
            {
                return;
            }

            foreach (var bubble in this.ShapeHelper.MapBubbleCollection.Values)
            {
                ShapeHelper.DrawBubble(bubble, canvas, this.BubbleSettings.Stroke.ToColor(), (float)this.BubbleSettings.StrokeThickness, (float)this.BubbleSettings.Opacity);
            }
        }

        /// <inheritdoc/>
        internal override void DrawSublayers(ICanvas canvas)
        {
            canvas.SaveState();
            foreach (var segment in this.ShapeHelper.Segments)
            {
                canvas.StrokeColor = segment.ShapeStroke.ToColor();
                canvas.StrokeSize = (float)segment.ShapeStrokeThickness;
                canvas.SetFillPaint(segment.ShapeFill, segment.Path.Bounds);
                if (segment.Path.Closed)
                {
                    canvas.FillPath(segment.Path);
                }

                canvas.DrawPath(segment.Path);
            }

            canvas.RestoreState();
        }

        /// <inheritdoc/>
        internal override void UpdateSublayer()
        {
            this.ShapeHelper.Maps = this.Maps;
            if (this.Maps != null && !this.Maps.PlotAreaBounds.IsEmpty)
            {
                this.ShapeHelper.GenerateLayer(this);
            }
        }

        private static void OnShapePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var sublayer = (MapShapeSublayer)bindable;
            if (newValue is MapSource source && oldValue != newValue)
            {
                sublayer.ShapeHelper.OnShapesSourcePropertyChanged(source);
            }

            sublayer.UpdateSublayer();
            sublayer.ShapeHelper.InvalidateMapSublayer();
        }
    }
}
