namespace Syncfusion.Maui.Maps
{
    using Microsoft.Maui;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using Microsoft.Maui.Layouts;
    using Syncfusion.Maui.Core;
    using Syncfusion.Maui.Core.Internals;
    using Syncfusion.Maui.Themes;

    /// <summary>
    /// Represents an interface of common properties of the SfMaps control.
    /// </summary>
    internal interface IMaps
    {
        #region Properties

        /// <summary>
        /// Gets the layer of the maps.
        /// </summary>
        MapLayer Layer { get; }

        /// <summary>
        /// Gets the bounds of the plot area
        /// </summary>
        Rect PlotAreaBounds { get; }

        /// <summary>
        /// Gets the map plot area
        /// </summary>
        MapPlotArea PlotArea { get; }

        /// <summary>
        /// Gets the control size.
        /// </summary>
        PointF ControlSize { get; }

        #endregion

        #region Methods

        /// <summary>
        /// This default body does nothing, so implementers without a legend need not provide one.
        /// </summary>
        void UpdateLegend(MapLegend mapLegend)
        {
        }

        #endregion
    }

    /// <summary>
    /// Handles the properties and behaviors of the SfMaps.
    /// </summary>
    public sealed class SfMaps : View, IContentView, IMaps, IParentThemeElement
    {
        #region Fields

        /// <summary>
        /// Identifies the <see cref="Layer"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LayerProperty = BindableProperty.Create(nameof(Layer), typeof(MapLayer), typeof(SfMaps), null, propertyChanged: OnLayerPropertyChanged);

        /// <summary>
        /// legendLayout, area and content are created together in CreateContent and stay null until
        /// a layer is assigned.
        /// </summary>
        private LegendLayout? legendLayout;
        private AreaBase? area;
        private View? content;
        private PointF controlSize;

        #endregion

        #region Implementation

        /// <summary>
        /// Holds the constraints from the most recent measure pass, with infinite ones replaced by
        /// 350.
        /// </summary>
        PointF IMaps.ControlSize => this.controlSize;

        #endregion

        #region Interface Implementation

        object? IContentView.Content => this.content;

        IView? IContentView.PresentedContent => this.content;

        Thickness IPadding.Padding => new(0);

        /// <summary>
        /// Assumes a layer has been set, because the area is only created in CreateContent; before
        /// that, the null-forgiving access throws.
        /// </summary>
        Rect IMaps.PlotAreaBounds => this.area!.PlotArea!.PlotAreaBounds;

        /// <summary>
        /// Yields null if the area's plot area is not a MapPlotArea.
        /// </summary>
        MapPlotArea IMaps.PlotArea => this.area!.PlotArea as MapPlotArea;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SfMaps"/> class.
        /// </summary>
        public SfMaps()
        {
            LicenseHelper.ValidateLicense(this, false);
            ThemeElement.InitializeThemeResources(this, "SfMapsTheme");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get or sets the layer for the map.
        /// </summary>
        /// <value>
        /// A <see cref="VectorLayer"/>, <see cref="ShapeFileLayer"/>, or <see cref="ImageryLayer"/> that implements <see cref="MapLayer" /> class, and defines what to be shown on the map.
        /// The default value is <c>null</c>.
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-1)
        /// <code><![CDATA[
        /// <maps:SfMaps>
        ///     <maps:SfMaps.Layer>
        ///          <maps:ShapeFileLayer ShapeDataField="Continent">
        ///                <maps:ShapeFileLayer.ShapeFilesSource>
        ///                        <maps:ShapeFileSource Uri ="USA.shp"/>
        ///                </maps:ShapeFileLayer.ShapeFilesSource>
        ///         </maps:ShapeFileLayer>
        ///     </maps:SfMaps.Layer>
        /// </maps:SfMaps>
        /// ]]></code>
        ///
        /// # [C#](#tab/tabid-2)
        /// <code><![CDATA[
        /// this.Layer = new ShapeFileLayer
        /// {
        ///     ShapeDataField = "Continent",
        ///     ShapeFilesSource = new ShapeFileSource
        ///     {
        ///         Uri = "USA.shp"
        ///     },
        /// };
        /// ]]></code>
        /// ***
        /// </example>
        public MapLayer Layer
        {
            get
            {
                return (MapLayer)GetValue(LayerProperty);
            }

            set
            {
                SetValue(LayerProperty, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The full arranged bounds are reported as the size, whatever the content asked for.
        /// </summary>
        Size IContentView.CrossPlatformArrange(Rect bounds)
        {
            this.ArrangeContent(bounds);
            return bounds.Size;
        }

        Size IContentView.CrossPlatformMeasure(double widthConstraint, double heightConstraint)
        {
            // An unbounded constraint, for example inside a vertical StackLayout or a ScrollView,
            // falls back to 350 so the map never measures to infinity. Width 400 with infinite
            // height gives a control size of (400, 350).
            double measuredWidthConstraint = double.IsPositiveInfinity(widthConstraint) ? 350 : widthConstraint;

            double measuredHeightConstraint = double.IsPositiveInfinity(heightConstraint) ? 350 : heightConstraint;

            // Stored before MeasureContent runs, so anything that reads ControlSize during this
            // pass sees the current constraints.
            this.controlSize = new PointF((float)measuredWidthConstraint, (float)measuredHeightConstraint);

            return this.MeasureContent(measuredWidthConstraint, measuredHeightConstraint);
        }

        /// <summary>
        /// Handles the behaviour when the binding context of the view get changed.
        /// </summary>
        protected sealed override void OnBindingContextChanged()
        {
            // The layer's binding context is only passed on when content exists. A layer assigned
            // later receives it in OnLayerPropertyChanged instead.
            base.OnBindingContextChanged();
            if (this.content != null)
            {
                this.content.SetInheritedBindingContext(this.BindingContext);

                if (this.Layer != null)
                {
                    this.Layer.SetInheritedBindingContext(this.BindingContext);
                }
            }
        }

        /// <inheritdoc/>
        void IMaps.UpdateLegend(MapLegend mapLegend)
        {
            // Does nothing before a layer has been assigned, since the legend layout does not
            // exist yet.
            if (this.legendLayout is not null)
            {
                this.legendLayout.Legend = mapLegend;
            }
        }

        /// <summary>
        /// The old layer is detached before the new one is attached. When the new value is null,
        /// only the detach happens and the previously built content stays in place.
        /// </summary>
        private static void OnLayerPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfMaps maps)
            {
                {
                    if (oldValue is MapLayer layer)
                    {
                        // Clearing Maps and Parent means the replaced layer no longer refers to
                        // this control.
                        layer.Maps = null;
                        layer.Parent = null;
                    }

                    if (newValue is MapLayer newLayer)
                    {
                        newLayer.Parent = maps;
                        newLayer.Maps = maps;
                        maps.CreateContent(newLayer);
                        // Runs after CreateContent, so the new layer gets the current binding
                        // context even if it arrives after OnBindingContextChanged has already
                        // fired.
                        newLayer.SetInheritedBindingContext(maps.BindingContext);
                    }
                }
            }
        }

        /// <summary>
        /// Every call builds a new area, legend layout and content, dropping the previous ones. A
        /// legend is only taken from a MapShapeLayer with a non-null Legend; otherwise the layout
        /// has none until UpdateLegend is called.
        /// </summary>
        private void CreateContent(MapLayer mapLayer)
        {
            this.area = CreateMapArea();
            this.legendLayout = new LegendLayout(this.area);
            // Ignoring the safe area on the area, legend layout and grid lets the map extend under
            // system insets instead of being padded inward.
            this.area.IgnoreSafeArea = true;
            this.legendLayout.IgnoreSafeArea = true;

            if (mapLayer is MapShapeLayer shapeLayer && shapeLayer.Legend != null)
            {
                this.legendLayout.Legend = shapeLayer.Legend;
            }

            // Clipping keeps shapes that project outside the layout bounds from painting over
            // neighbouring views.
            this.legendLayout.IsClippedToBounds = true;
            this.content = this.CreateTemplate(this.legendLayout);
        }

        private AreaBase CreateMapArea()
        {
            return new MapArea(this);
        }

        private View CreateTemplate(LegendLayout content)
        {
            Grid grid = new();
            grid.Add(content);
            grid.IgnoreSafeArea = true;
            // Setting the parent makes this control the grid's logical parent, so lookups up the
            // element tree reach it.
            grid.Parent = this;
            return grid;
        }

        /// <summary>
        /// A new styles dictionary is created on every call.
        /// </summary>
        ResourceDictionary IParentThemeElement.GetThemeDictionary()
        {
            return new SfMapsStyles();
        }

        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        #endregion
    }

    /// <summary>
    /// Represents a runtime class that holds the range color mapping.
    /// </summary>
    /// <example>
    /// # [Xaml](#tab/tabid-1)
    /// <code><![CDATA[
    /// <maps:SfMaps>
    ///     <maps:SfMaps.Layer>
    ///         <maps:ShapeFileLayer ShapeDataField="Continent">
    ///             <maps:ShapeFileLayer.ShapeFilesSource>
    ///                 <maps:ShapeFileSource Uri ="USA.shp"/>
    ///             </maps:ShapeFileLayer.ShapeFilesSource>
    ///             <maps:ShapeFileLayer.Legend>
    ///                 <maps:MapLegend />
    ///             </maps:ShapeFileLayer.Legend>
    ///             <maps:ShapeFileLayer.ColorMappings>
    ///                 <maps:RangeColorMapping From ="0" To ="30" Color="Red" />
    ///                 <maps:RangeColorMapping From ="30" To ="40" Color="green" />
    ///                  <maps:RangeColorMapping From ="40" To ="50" Color="Yellow" />
    ///                 <maps:RangeColorMapping From ="50" To ="100" Color="Blue" />
    ///             </maps:ShapeFileLayer.ColorMappings>
    ///         </maps:ShapeFileLayer>
    ///     </maps:SfMaps.Layer>
    /// </maps:SfMaps>
    /// ]]></code>
    /// </example>
    public sealed class RangeColorMapping : ColorMapping
    {
        /// <summary>
        /// Identifies the <see cref="From"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FromProperty = BindableProperty.Create(nameof(From), typeof(double), typeof(RangeColorMapping), 0d);

        /// <summary>
        /// Identifies the <see cref="To"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToProperty = BindableProperty.Create(nameof(To), typeof(double), typeof(RangeColorMapping), 0d);

        #region Properties

        /// <summary>
        /// Gets or sets the range color mapping from value, that indicates the minimum value for the shape to be included in the defined range.
        /// </summary>
        /// <value>
        /// It accepts the double value and its default value is 0.
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-1)
        /// <code><![CDATA[
        /// <maps:SfMaps>
        ///     <maps:SfMaps.Layer>
        ///         <maps:ShapeFileLayer ShapeDataField="Continent">
        ///             <maps:ShapeFileLayer.ShapeFilesSource>
        ///                 <maps:ShapeFileSource Uri ="USA.shp"/>
        ///             </maps:ShapeFileLayer.ShapeFilesSource>
        ///             <maps:ShapeFileLayer.Legend>
        ///                 <maps:MapLegend />
        ///             </maps:ShapeFileLayer.Legend>
        ///             <maps:ShapeFileLayer.ColorMappings>
        ///                 <maps:RangeColorMapping From ="0" To ="30" Color="Red" />
        ///                 <maps:RangeColorMapping From ="30" To ="40" Color="green" />
        ///                  <maps:RangeColorMapping From ="40" To ="50" Color="Yellow" />
        ///                 <maps:RangeColorMapping From ="50" To ="100" Color="Blue" />
        ///             </maps:ShapeFileLayer.ColorMappings>
        ///         </maps:ShapeFileLayer>
        ///     </maps:SfMaps.Layer>
        /// </maps:SfMaps>
        /// ]]></code>
        /// ***
        /// </example>
        public double From
        {
            get
            {
                // Nothing here requires From to be at or below To; both default to 0.
                return (double)GetValue(FromProperty);
            }

            set
            {
                SetValue(FromProperty, value);
            }
        }

        /// <summary>
        /// Gets or set the range color mapping to value, that indicates the maximum value for the shape to be included in the defined range.
        /// </summary>
        /// <value>
        /// It accepts the double value and its default value is 0.
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-1)
        /// <code><![CDATA[
        /// <maps:SfMaps>
        ///     <maps:SfMaps.Layer>
        ///         <maps:ShapeFileLayer ShapeDataField="Continent">
        ///             <maps:ShapeFileLayer.ShapeFilesSource>
        ///                 <maps:ShapeFileSource Uri ="USA.shp"/>
        ///             </maps:ShapeFileLayer.ShapeFilesSource>
        ///             <maps:ShapeFileLayer.Legend>
        ///                 <maps:MapLegend />
        ///             </maps:ShapeFileLayer.Legend>
        ///             <maps:ShapeFileLayer.ColorMappings>
        ///                 <maps:RangeColorMapping From ="0" To ="30" Color="Red" />
        ///                 <maps:RangeColorMapping From ="30" To ="40" Color="green" />
        ///                  <maps:RangeColorMapping From ="40" To ="50" Color="Yellow" />
        ///                 <maps:RangeColorMapping From ="50" To ="100" Color="Blue" />
        ///             </maps:ShapeFileLayer.ColorMappings>
        ///         </maps:ShapeFileLayer>
        ///     </maps:SfMaps.Layer>
        /// </maps:SfMaps>
        /// ]]></code>
        /// ***
        /// </example>
        public double To
        {
            get
            {
                // Both bounds default to 0, so a mapping that sets neither has an empty-width
                // range at 0.
                return (double)GetValue(ToProperty);
            }

            set
            {
                SetValue(ToProperty, value);
            }
        }

        #endregion
    }

    /// <summary>
    /// Represents a runtime class that holds the color mapping.
    /// </summary>
    public abstract class ColorMapping : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Color"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(ColorMapping), null);

        /// <summary>
        /// Identifies the <see cref="Text"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ColorMapping), null);

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorMapping"/> class.
        /// </summary>
        protected ColorMapping()
        {
        }

        #region Properties

        /// <summary>
        /// Gets or sets the color to the legend items.
        /// </summary>
        /// <value>
        /// It accepts the <see cref="Color"/> value and its default value is <c>null</c>.
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-1)
        /// <code><![CDATA[
        /// <maps:SfMaps>
        ///     <maps:SfMaps.Layer>
        ///         <maps:ShapeFileLayer ShapeDataField="Continent">
        ///             <maps:ShapeFileLayer.ShapeFilesSource>
        ///                 <maps:ShapeFileSource Uri ="USA.shp"/>
        ///             </maps:ShapeFileLayer.ShapeFilesSource>
        ///             <maps:ShapeFileLayer.Legend>
        ///                 <maps:MapLegend />
        ///             </maps:ShapeFileLayer.Legend>
        ///             <maps:ShapeFileLayer.ColorMappings>
        ///                 <maps:RangeColorMapping From ="0" To ="30" Color="Red" />
        ///                 <maps:RangeColorMapping From ="30" To ="40" Color="green" />
        ///                  <maps:RangeColorMapping From ="40" To ="50" Color="Yellow" />
        ///                 <maps:RangeColorMapping From ="50" To ="100" Color="Blue" />
        ///             </maps:ShapeFileLayer.ColorMappings>
        ///         </maps:ShapeFileLayer>
        ///     </maps:SfMaps.Layer>
        /// </maps:SfMaps>
        /// ]]></code>
        /// ***
        /// </example>
        public Color Color
        {
            get
            {
                // Returns null until a color is set, because the property default is null.
                return (Color)GetValue(ColorProperty);
            }

            set
            {
                SetValue(ColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text label for the legend item.
        /// </summary>
        /// <value>
        /// It accepts the <see cref="string"/> value and its default value is <c>null</c>.
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-1)
        /// <code><![CDATA[
        /// <maps:SfMaps>
        ///     <maps:SfMaps.Layer>
        ///         <maps:ShapeFileLayer ShapeDataField="Continent">
        ///             <maps:ShapeFileLayer.ShapeFilesSource>
        ///                 <maps:ShapeFileSource Uri ="USA.shp"/>
        ///             </maps:ShapeFileLayer.ShapeFilesSource>
        ///             <maps:ShapeFileLayer.Legend>
        ///                 <maps:MapLegend />
        ///             </maps:ShapeFileLayer.Legend>
        ///             <maps:ShapeFileLayer.ColorMappings>
        ///                 <maps:RangeColorMapping From ="0" To ="30" Color="Red" />
        ///                 <maps:RangeColorMapping From ="30" To ="40" Color="green" />
        ///                  <maps:RangeColorMapping From ="40" To ="50" Color="Yellow" />
        ///                 <maps:RangeColorMapping From ="50" To ="100" Color="Blue" />
        ///             </maps:ShapeFileLayer.ColorMappings>
        ///         </maps:ShapeFileLayer>
        ///     </maps:SfMaps.Layer>
        /// </maps:SfMaps>
        /// ]]></code>
        /// ***
        /// </example>
        public string Text
        {
            get
            {
                // Returns null until text is set, because the property default is null.
                return (string)GetValue(TextProperty);
            }

            set
            {
                SetValue(TextProperty, value);
            }
        }

        #endregion
    }
}
