using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a line element that elaborates geographical shapes on a layer.
    /// </summary>
    /// <remarks>
    /// Element is a subclass in a .NET MAUI framework that represents a basic building block for user interface (UI) components or elements.
    /// </remarks>
    public sealed class MapLine : Element, IThemeElement
    {
        #region Bindable properties

        /// <summary>
        /// Identifies <see cref="From"/> bindable property.
        /// </summary>
        /// <value><c>FromProperty</c> to represent information about <see cref="From"/>.</value>
        public static readonly BindableProperty FromProperty =
           BindableProperty.Create(
           nameof(From),
           typeof(MapLatLng),
           typeof(MapLine),
           null,
           BindingMode.OneWay,
           null,
           null,
           null,
           null,
           defaultValueCreator: bindable => new MapLatLng(0.0, 0.0));

        /// <summary>
        /// Identifies <see cref="To"/> bindable property.
        /// </summary>
        /// <value><c>ToProperty</c> to represent information about <see cref="To"/>.</value>
        public static readonly BindableProperty ToProperty =
           BindableProperty.Create(
           nameof(To),
           typeof(MapLatLng),
           typeof(MapLine),
           null,
           BindingMode.OneWay,
           null,
           null,
           null,
           null,
           defaultValueCreator: bindable => new MapLatLng(0.0, 0.0));

        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> bindable property.
        /// </summary>
        /// <value>
        /// Identifies the <see cref="StrokeThicknessProperty"/> bindable property.
        /// </value>
        /// <remarks>
        /// For more information about dependency property, refer to
        /// <see href="https://learn.microsoft.com/en-us/dotnet/maui/fundamentals/bindable-properties">Bindable properties</see> documentation.
        /// </remarks>
        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(
                nameof(StrokeThickness),
                typeof(double),
                typeof(MapLine),
                2d,
                BindingMode.Default);

        /// <summary>
        /// Identifies the <see cref="StrokeLineCap"/> bindable property.
        /// </summary>
        /// <value>
        /// Identifies the <see cref="StrokeLineCapProperty"/> bindable property.
        /// </value>
        /// <remarks>
        /// For more information about dependency property, refer to
        /// <see href="https://learn.microsoft.com/en-us/dotnet/maui/fundamentals/bindable-properties">Bindable properties</see> documentation.
        /// </remarks>
        public static readonly BindableProperty StrokeLineCapProperty =
            BindableProperty.Create(
                nameof(StrokeLineCap),
                typeof(LineCap),
                typeof(MapLine),
                LineCap.Butt,
                BindingMode.Default);

        /// <summary>
        /// Identifies the <see cref="Stroke"/> bindable property.
        /// </summary>
        /// <value>
        /// Identifies the <see cref="StrokeProperty"/> bindable property.
        /// </value>
        /// <remarks>
        /// For more information about dependency property, refer to
        /// <see href="https://learn.microsoft.com/en-us/dotnet/maui/fundamentals/bindable-properties">Bindable properties</see> documentation.
        /// </remarks>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(
                nameof(Stroke),
                typeof(Brush),
                typeof(MapLine),
                null,
                BindingMode.OneWay,
                defaultValueCreator: bindable => new SolidColorBrush(Color.FromRgb(47, 94, 255)));

        /// <summary>
        /// Identifies the <see cref="StrokeDashArray"/> bindable property.
        /// </summary>
        /// <value>
        /// Identifies the <see cref="StrokeDashArrayProperty"/> bindable property.
        /// </value>
        /// <remarks>
        /// For more information about dependency property, refer to
        /// <see href="https://learn.microsoft.com/en-us/dotnet/maui/fundamentals/bindable-properties">Bindable properties</see> documentation.
        /// </remarks>
        public static readonly BindableProperty StrokeDashArrayProperty =
            BindableProperty.Create(
                nameof(StrokeDashArray),
                typeof(DoubleCollection),
                typeof(MapLine),
                null,
                BindingMode.OneWay,
                defaultValueCreator: bindable => new DoubleCollection());

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the starting coordinate point from which the line should be drawn.
        /// </summary>
        public MapLatLng From
        {
            // Each MapLine gets its own zero-latitude, zero-longitude coordinate from the default
            // value creator, so instances never share one default object. A value set here only
            // takes effect on screen once the layer recomputes FromPoint.
            get { return (MapLatLng)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ending coordinate point that the line should be drawn till.
        /// </summary>
        public MapLatLng To
        {
            // Like From, the default To is a fresh coordinate at latitude 0, longitude 0, so a
            // line with neither end set collapses to a single screen point and draws nothing
            // visible.
            get { return (MapLatLng)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        /// <summary>
        /// Gets or sets the thickness of the <see cref="MapLine"/> in double value.
        /// </summary>
        /// <value>It accepts double values and its default value is 2d.</value>
        /// <remarks>
        /// <para>The <see cref="MapLine"/> is the line element that elaborates geographical shapes on a layer. 
        /// The <see cref="StrokeThickness"/> property helps to resize the line dynamically.</para>
        /// <para>Element is a subclass in a .NET MAUI framework that represents a basic building block for user interface (UI) components or elements.</para>
        /// </remarks>
        /// <example>
        /// <para>The following code example illustrates the initialization of items with <see cref="MapLineLayer"/> and 
        /// how to use the <see cref="StrokeThickness"/> dependency property for changing the line thickness.</para>
        /// <code>
        ///  region:shape_source_C#
        ///     <maps:SfMaps>
        ///  
        ///        <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
        ///  
        ///            <maps:MapShapeLayer.Sublayer>
        ///  
        ///                <maps:MapLineLayer>
        ///  
        ///                    <maps:MapLine  From="{Binding Source={x:Reference equator},Path=Locations}"  
        ///                       To="{x:Static local:Equator.Location2}" StrokeThickness="5" Stroke="Red"/>
        ///                
        ///                    <maps:MapLine  From="{Binding Source={x:Reference equator},Path=Locations}" To="{x:Static local:Equator.Location3}" StrokeThickness="5" Stroke="Red"/>
        ///               
        ///                    <maps:MapLine  From="{Binding Source={x:Reference equator},Path=Locations}" To="{x:Static local:Equator.Location4}" StrokeThickness="5" Stroke="Red"/>
        ///  
        ///                </maps:MapLineLayer>
        ///  
        ///            </maps:MapShapeLayer.Sublayer>
        ///  
        ///        </maps:MapShapeLayer>
        ///  
        ///    </maps:SfMaps>
        /// endregion
        /// </code>
        /// </example>
        public double StrokeThickness
        {
            // The layer casts this to float when it sets the canvas stroke size, so very large
            // doubles lose precision. A change here only triggers a redraw, not a recalculation of
            // screen points.
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the shape of the end of a line or path when it is stroked.
        /// </summary>
        /// <value>The LineCap enumeration provides properties and methods for defining the Cap styles to be used at the start or end of a dash.</value>
        /// <remarks>
        /// <para>The <see cref="MapLine"/> is the line element that elaborates geographical shapes on a layer. 
        /// The <see cref="StrokeLineCap"/> property helps to specify the shape at the start of the line.</para>
        /// <para>Element is a subclass in a .NET MAUI framework that represents a basic building block for user interface (UI) components or elements.</para>
        /// </remarks>
        /// <example>
        /// <para>The following code example illustrates the initialization of items with <see cref="MapLineLayer"/> and 
        /// how to use the <see cref="LineCap"/> dependency property for changing the start and end of a line.</para>
        /// <code>
        ///  region:shape_source_C#
        ///  
        ///     <maps:SfMaps>
        ///  
        ///        <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
        ///  
        ///            <maps:MapShapeLayer.Sublayer>
        ///  
        ///                <maps:MapLineLayer Lines="{Binding Lines}">
        ///  
        ///                    <maps:MapLineLayer.Lines>
        ///  
        ///                        <maps:MapLine  From="30, 0" To="50, 0" StrokeThickness="5" Stroke="Blue" StrokeLineCap="Round"/>
        ///  
        ///                        <maps:MapLine  From="60, 0" To="80, 0" StrokeThickness="5" Stroke="Blue" StrokeLineCap="Round"/>
        ///  
        ///                        <maps:MapLine  From="-170, 0" To="-150, 0" StrokeThickness="5" Stroke="Blue" StrokeLineCap="Round"/>
        ///  
        ///                        <maps:MapLine  From="150, 0" To="170, 0" StrokeThickness="5" Stroke="Blue" StrokeLineCap="Round"/>
        ///  
        ///                    </maps:MapLineLayer.Lines>
        ///  
        ///                </maps:MapLineLayer>
        /// 
        ///            </maps:MapShapeLayer.Sublayer>
        ///  
        ///        </maps:MapShapeLayer>
        ///  
        ///    </maps:SfMaps>
        /// endregion
        /// </code>
        /// </example>
        public LineCap StrokeLineCap
        {
            // The cap is passed straight to the canvas before each line is drawn, and a change
            // only invalidates the drawable because the geometry is unaffected.
            get { return (LineCap)GetValue(StrokeLineCapProperty); }
            set { SetValue(StrokeLineCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets stroke color of a <see cref="MapLine" />.
        /// Default color is Static Color.FromRgb(47, 94, 255).
        /// </summary>
        /// <value>It takes <see cref="Brush"/> value which provides colors to draw on 2D drawing surface.</value>
        /// <example>
        /// <para>The following code example illustrates how to use the <see cref="Stroke"/> dependency property for changing the line color.</para>
        /// <code>
        ///  region:shape_source_C#
        ///     
        ///  <maps:SfMaps>
        ///  
        ///        <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
        ///  
        ///            <maps:MapShapeLayer.Sublayer>
        ///  
        ///                <maps:MapLineLayer>
        ///  
        ///                    <maps:MapLine  From="{Binding Source={x:Reference equator},Path=Locations}"  
        ///                       To="{x:Static local:Equator.Location2}" StrokeThickness="5" Stroke="Red"/>
        ///                
        ///                    <maps:MapLine  From="{Binding Source={x:Reference equator},Path=Locations}" To="{x:Static local:Equator.Location3}" StrokeThickness="5" Stroke="Red"/>
        ///               
        ///                    <maps:MapLine  From="{Binding Source={x:Reference equator},Path=Locations}" To="{x:Static local:Equator.Location4}" StrokeThickness="5" Stroke="Red"/>
        ///  
        ///                </maps:MapLineLayer>
        ///  
        ///            </maps:MapShapeLayer.Sublayer>
        /// 
        ///        </maps:MapShapeLayer>
        ///  
        ///    </maps:SfMaps>
        /// endregion
        /// </code>
        /// </example>
        public Brush? Stroke
        {
            // The layer reads this with a null-forgiving operator and converts it to a colour on
            // every draw, so a line whose Stroke is set to null cannot be drawn. The default
            // creator gives each line its own brush instance.
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }
        /// <summary>
        /// Gets or sets the pattern of dashes and gaps, it takes value with collection to createthe dashes.
        /// </summary>
        /// <value>It takes <see cref="DoubleCollection"/> value which helps to replace the stroke with the strokedashes.</value>
        /// <example>
        /// <para>The following code example illustrates the initialization of items with <see cref="MapLineLayer"/> and 
        /// how to use the <see cref="StrokeDashArray"/> dependency property for changing the line pattern.</para>
        /// <code>
        ///  region:shape_source_C#
        ///     
        ///  <maps:SfMaps>
        ///  
        ///        <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
        ///  
        ///            <maps:MapShapeLayer.Sublayer>
        ///  
        ///                <maps:MapLineLayer>
        ///  
        ///                    <maps:MapLine  From="{Binding Source={x:Reference equator},Path=Locations}"  
        ///                       To="{x:Static local:Equator.Location2}" StrokeThickness="5" Stroke="Red" StrokeDashArray="1, 0.5"/>
        ///                
        ///                    <maps:MapLine  From="{Binding Source={x:Reference equator},Path=Locations}" To="{x:Static local:Equator.Location3}" StrokeThickness="10" Stroke="Red"/>
        ///               
        ///                    <maps:MapLine  From="{Binding Source={x:Reference equator},Path=Locations}" To="{x:Static local:Equator.Location4}" StrokeThickness="5" Stroke="Red"/>
        ///  
        ///                </maps:MapLineLayer>
        ///  
        ///            </maps:MapShapeLayer.Sublayer>
        ///  
        ///        </maps:MapShapeLayer>
        ///  
        ///    </maps:SfMaps>
        /// endregion
        /// </code>
        /// </example>
        public DoubleCollection StrokeDashArray
        {
            // The default creator gives each line a separate empty collection, so an empty
            // collection gives a solid line. The values are converted to a float array on every
            // draw rather than cached. Only assigning a new collection raises a property change.
            // Editing the existing collection in place does not trigger a redraw.
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        /// <summary>
        /// Screen-space start of the line. The layer fills it from From when the line is added,
        /// when From or To changes, and on each sublayer update, and the layer reads it when
        /// drawing. It is not a bindable property, so setting it raises no change notification.
        /// </summary>
        internal Point FromPoint
        {
            get; set;
        }

        /// <summary>
        /// Screen-space end of the line. While the layer animates, it overwrites this every frame
        /// with a point part of the way from From to To. A completed animation therefore leaves it
        /// at To.
        /// </summary>
        internal Point ToPoint
        {
            get; set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MapLine"/> class.
        /// </summary>
        /// <remarks>
        /// A Element is the subclass in .NET MAUI framework that represents a map line elements. It helps to draw geographical shapes.
        /// </remarks>
        public MapLine()
        {
            // Theme resources are registered under the shared maps theme key, so that key has to
            // match the one the maps control uses.
            ThemeElement.InitializeThemeResources(this, "SfMapsTheme");
        }

        #endregion

        #region Interface implementations

        /// <summary>
        /// Theme changes need no handling here because line appearance comes only from the bindable
        /// properties.
        /// </summary>
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        #endregion
    }
}
