namespace Syncfusion.Maui.Maps
{
    using System;
    using System.Collections.ObjectModel;
    using Microsoft.Maui;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Core;

    /// <summary>
    /// Represents the appearance of the map's tooltips.
    /// </summary>
    public sealed class MapTooltipSettings : Element
    {
        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(Brush), typeof(MapTooltipSettings), null);

        /// <summary>Identifies the <see cref="Padding"/> bindable property.</summary>
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(MapTooltipSettings), new Thickness(5));

        /// <summary>Identifies the <see cref="TextStyle"/> bindable property.</summary>
        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(nameof(TextStyle), typeof(MapLabelStyle), typeof(MapTooltipSettings), null, defaultValueCreator: bindable => new MapLabelStyle());

        /// <summary>Identifies the <see cref="Duration"/> bindable property.</summary>
        public static readonly BindableProperty DurationProperty = BindableProperty.Create(nameof(Duration), typeof(TimeSpan), typeof(MapTooltipSettings), TimeSpan.FromSeconds(2));

        /// <summary>Gets or sets the tooltip's background; black when null.</summary>
        public Brush? Background
        {
            get => (Brush?)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }

        /// <summary>Gets or sets the space around the tooltip's text.</summary>
        public Thickness Padding
        {
            get => (Thickness)this.GetValue(PaddingProperty);
            set => this.SetValue(PaddingProperty, value);
        }

        /// <summary>Gets or sets the style of the tooltip's text.</summary>
        public MapLabelStyle TextStyle
        {
            get => (MapLabelStyle)this.GetValue(TextStyleProperty);
            set => this.SetValue(TextStyleProperty, value);
        }

        /// <summary>Gets or sets how long the tooltip stays shown.</summary>
        public TimeSpan Duration
        {
            get => (TimeSpan)this.GetValue(DurationProperty);
            set => this.SetValue(DurationProperty, value);
        }
    }

    /// <summary>
    /// Represents what a tooltip shows: the data item and the tooltip's appearance. It is the
    /// tooltip's binding context, so a tooltip template binds to DataItem.
    /// </summary>
    internal sealed class MapTooltipInfo
    {
        public object? DataItem { get; set; }

        internal Brush? Background { get; set; }

        internal Thickness Padding { get; set; }

        internal MapLabelStyle TextStyle { get; } = new MapLabelStyle();
    }

    /// <summary>
    /// Represents the legend of a shape layer: it lists the shapes' or the bubbles' color mappings.
    /// </summary>
    public sealed class MapLegend : Element, ILegend
    {
        /// <summary>Identifies the <see cref="SourceType"/> bindable property.</summary>
        public static readonly BindableProperty SourceTypeProperty = BindableProperty.Create(nameof(SourceType), typeof(LegendSourceType), typeof(MapLegend), LegendSourceType.Shape);

        /// <summary>Identifies the <see cref="IconType"/> bindable property.</summary>
        public static readonly BindableProperty IconTypeProperty = BindableProperty.Create(nameof(IconType), typeof(ShapeType), typeof(MapLegend), ShapeType.Circle);

        /// <summary>Identifies the <see cref="IconSize"/> bindable property.</summary>
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(Size), typeof(MapLegend), new Size(12, 12));

        /// <summary>Identifies the <see cref="IsVisible"/> bindable property.</summary>
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(MapLegend), true);

        /// <summary>Identifies the <see cref="Placement"/> bindable property.</summary>
        public static readonly BindableProperty PlacementProperty = BindableProperty.Create(nameof(Placement), typeof(LegendPlacement), typeof(MapLegend), LegendPlacement.Top);

        /// <summary>Identifies the <see cref="TextStyle"/> bindable property.</summary>
        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(nameof(TextStyle), typeof(MapLabelStyle), typeof(MapLegend), null, defaultValueCreator: bindable => new MapLabelStyle());

        /// <summary>Gets or sets which color mappings the legend lists.</summary>
        public LegendSourceType SourceType
        {
            get => (LegendSourceType)this.GetValue(SourceTypeProperty);
            set => this.SetValue(SourceTypeProperty, value);
        }

        /// <summary>Gets or sets the shape of the legend's icons.</summary>
        public ShapeType IconType
        {
            get => (ShapeType)this.GetValue(IconTypeProperty);
            set => this.SetValue(IconTypeProperty, value);
        }

        /// <summary>Gets or sets the size of the legend's icons.</summary>
        public Size IconSize
        {
            get => (Size)this.GetValue(IconSizeProperty);
            set => this.SetValue(IconSizeProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the legend is shown.</summary>
        public bool IsVisible
        {
            get => (bool)this.GetValue(IsVisibleProperty);
            set => this.SetValue(IsVisibleProperty, value);
        }

        /// <summary>Gets or sets where the legend is placed around the map.</summary>
        public LegendPlacement Placement
        {
            get => (LegendPlacement)this.GetValue(PlacementProperty);
            set => this.SetValue(PlacementProperty, value);
        }

        /// <summary>Gets or sets the style of the legend's text.</summary>
        public MapLabelStyle TextStyle
        {
            get => (MapLabelStyle)this.GetValue(TextStyleProperty);
            set => this.SetValue(TextStyleProperty, value);
        }
    }

    /// <summary>
    /// Represents the data labels of a shape layer.
    /// </summary>
    public sealed class MapDataLabelSettings : Element
    {
        /// <summary>Identifies the <see cref="DataLabelPath"/> bindable property.</summary>
        public static readonly BindableProperty DataLabelPathProperty = BindableProperty.Create(nameof(DataLabelPath), typeof(string), typeof(MapDataLabelSettings), string.Empty);

        /// <summary>Identifies the <see cref="DataLabelStyle"/> bindable property.</summary>
        public static readonly BindableProperty DataLabelStyleProperty = BindableProperty.Create(nameof(DataLabelStyle), typeof(MapLabelStyle), typeof(MapDataLabelSettings), null, defaultValueCreator: bindable => new MapLabelStyle());

        /// <summary>Identifies the <see cref="OverflowMode"/> bindable property.</summary>
        public static readonly BindableProperty OverflowModeProperty = BindableProperty.Create(nameof(OverflowMode), typeof(MapLabelOverflowMode), typeof(MapDataLabelSettings), MapLabelOverflowMode.Visible);

        /// <summary>Gets or sets the name of the field, of the data item or else of the shape, whose value a label shows.</summary>
        public string DataLabelPath
        {
            get => (string)this.GetValue(DataLabelPathProperty);
            set => this.SetValue(DataLabelPathProperty, value);
        }

        /// <summary>Gets or sets the style of the labels.</summary>
        public MapLabelStyle DataLabelStyle
        {
            get => (MapLabelStyle)this.GetValue(DataLabelStyleProperty);
            set => this.SetValue(DataLabelStyleProperty, value);
        }

        /// <summary>Gets or sets how a label that does not fit its shape is shown.</summary>
        public MapLabelOverflowMode OverflowMode
        {
            get => (MapLabelOverflowMode)this.GetValue(OverflowModeProperty);
            set => this.SetValue(OverflowModeProperty, value);
        }
    }

    /// <summary>
    /// Represents the bubbles of a shape layer: a circle on each shape with data, sized by a value
    /// of its data item and colored by the color mappings.
    /// </summary>
    public sealed class MapBubbleSettings : Element
    {
        /// <summary>Identifies the <see cref="SizeValuePath"/> bindable property.</summary>
        public static readonly BindableProperty SizeValuePathProperty = BindableProperty.Create(nameof(SizeValuePath), typeof(string), typeof(MapBubbleSettings), string.Empty);

        /// <summary>Identifies the <see cref="ColorValuePath"/> bindable property.</summary>
        public static readonly BindableProperty ColorValuePathProperty = BindableProperty.Create(nameof(ColorValuePath), typeof(string), typeof(MapBubbleSettings), string.Empty);

        /// <summary>Identifies the <see cref="ColorMappings"/> bindable property.</summary>
        public static readonly BindableProperty ColorMappingsProperty = BindableProperty.Create(nameof(ColorMappings), typeof(ObservableCollection<ColorMapping>), typeof(MapBubbleSettings), null, defaultValueCreator: bindable => new ObservableCollection<ColorMapping>());

        /// <summary>Identifies the <see cref="MinSize"/> bindable property.</summary>
        public static readonly BindableProperty MinSizeProperty = BindableProperty.Create(nameof(MinSize), typeof(double), typeof(MapBubbleSettings), 20d);

        /// <summary>Identifies the <see cref="MaxSize"/> bindable property.</summary>
        public static readonly BindableProperty MaxSizeProperty = BindableProperty.Create(nameof(MaxSize), typeof(double), typeof(MapBubbleSettings), 50d);

        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty = BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(MapBubbleSettings), null, defaultValueCreator: bindable => new SolidColorBrush(Color.FromRgba(98, 0, 238, 128)));

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty = BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(MapBubbleSettings), null, defaultValueCreator: bindable => Brush.Transparent);

        /// <summary>Identifies the <see cref="StrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty StrokeThicknessProperty = BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(MapBubbleSettings), 1d);

        /// <summary>Identifies the <see cref="Opacity"/> bindable property.</summary>
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(MapBubbleSettings), 1d);

        /// <summary>Identifies the <see cref="HoverStroke"/> bindable property.</summary>
        public static readonly BindableProperty HoverStrokeProperty = BindableProperty.Create(nameof(HoverStroke), typeof(Brush), typeof(MapBubbleSettings), null);

        /// <summary>Identifies the <see cref="HoverStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty HoverStrokeThicknessProperty = BindableProperty.Create(nameof(HoverStrokeThickness), typeof(double), typeof(MapBubbleSettings), 0d);

        /// <summary>Gets or sets the name of the data item's value that sizes the bubble.</summary>
        public string SizeValuePath
        {
            get => (string)this.GetValue(SizeValuePathProperty);
            set => this.SetValue(SizeValuePathProperty, value);
        }

        /// <summary>Gets or sets the name of the data item's value that the color mappings map.</summary>
        public string ColorValuePath
        {
            get => (string)this.GetValue(ColorValuePathProperty);
            set => this.SetValue(ColorValuePathProperty, value);
        }

        /// <summary>Gets or sets the color mappings of the bubbles.</summary>
        public ObservableCollection<ColorMapping> ColorMappings
        {
            get => (ObservableCollection<ColorMapping>)this.GetValue(ColorMappingsProperty);
            set => this.SetValue(ColorMappingsProperty, value);
        }

        /// <summary>Gets or sets the width of the bubble of the least value.</summary>
        public double MinSize
        {
            get => (double)this.GetValue(MinSizeProperty);
            set => this.SetValue(MinSizeProperty, value);
        }

        /// <summary>Gets or sets the width of the bubble of the greatest value.</summary>
        public double MaxSize
        {
            get => (double)this.GetValue(MaxSizeProperty);
            set => this.SetValue(MaxSizeProperty, value);
        }

        /// <summary>Gets or sets the fill of a bubble that no color mapping colors.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }

        /// <summary>Gets or sets the bubbles' border.</summary>
        public Brush Stroke
        {
            get => (Brush)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>Gets or sets the width of the bubbles' border.</summary>
        public double StrokeThickness
        {
            get => (double)this.GetValue(StrokeThicknessProperty);
            set => this.SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the bubbles' opacity.</summary>
        public double Opacity
        {
            get => (double)this.GetValue(OpacityProperty);
            set => this.SetValue(OpacityProperty, value);
        }

        /// <summary>Gets or sets the border of a hovered bubble; the border darkened when null.</summary>
        public Brush? HoverStroke
        {
            get => (Brush?)this.GetValue(HoverStrokeProperty);
            set => this.SetValue(HoverStrokeProperty, value);
        }

        /// <summary>Gets or sets the border width of a hovered bubble; the normal width when zero or less.</summary>
        public double HoverStrokeThickness
        {
            get => (double)this.GetValue(HoverStrokeThicknessProperty);
            set => this.SetValue(HoverStrokeThicknessProperty, value);
        }

        /// <summary>
        /// Gets or sets the least size value of the bubbles.
        /// </summary>
        internal double MinValue { get; set; }

        /// <summary>
        /// Gets or sets the greatest size value of the bubbles.
        /// </summary>
        internal double MaxValue { get; set; }
    }
}
