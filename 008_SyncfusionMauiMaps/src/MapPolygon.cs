using System.Collections.Generic;
using Microsoft.Maui.Controls;
using System.Collections.ObjectModel;
using Syncfusion.Maui.Themes;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents the map polygon shapes.
    /// </summary>
    /// <remarks>
    /// <para>The <see cref="MapPolygon"/> is the polygon element that elaborates geographical shapes on a layer.</para>
    /// <para>Element is a subclass in a .NET MAUI framework that represents a basic building block for user interface (UI) components or elements.</para>
    /// </remarks>
    /// <example>
    /// <para>The following code example illustrates the initialization of <see cref="MapLineLayer"/> with <see cref="MapPolygon"/> map items.</para>
    /// <code>
    ///     <maps:SfMaps>
    ///       
    ///             <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
    ///       
    ///                 <maps:MapShapeLayer.Sublayer>
    ///       
    ///                     <maps:MapLineLayer>
    ///       
    ///                         <maps:MapPolygon.Points>
    ///       
    ///                             <maps:MapLatLng Latitude="15.0" Longitude="47.0"/>
    ///       
    ///                             <maps:MapLatLng Latitude="15.0" Longitude="120.45"/>
    ///       
    ///                             <maps:MapLatLng Latitude="30.0" Longitude="120.0"/>
    ///       
    ///                             <maps:MapLatLng Latitude="-15.0" Longitude="80.0"/>
    ///       
    ///                        </maps:MapPolygon.Points>
    ///       
    ///                    </maps:MapLinePolygon>
    ///       
    ///                </maps:MapShapeLayer.Sublayer>
    ///       
    ///            </maps:MapShapeLayer>
    ///       
    /// </maps:SfMaps>
    /// </code>
    /// </example>
    public sealed class MapPolygon : Element, IThemeElement
    {
        #region Bindable Properties

        /// <summary>
        /// Points bindable property.
        /// </summary>
        /// <value><c>PointsProperty</c> to represent information about <see cref="Points"/>.</value>
        public static readonly BindableProperty PointsProperty =
            BindableProperty.Create(
                nameof(Points),
                typeof(IList<MapLatLng>),
                typeof(MapPolygon),
                null,
                BindingMode.Default);

        /// <summary>
        /// Fill bindable property.
        /// </summary>
        /// <value>
        /// Identifies the <see cref="FillProperty"/> dependency property.
        /// </value>
        public static readonly BindableProperty FillProperty =
           BindableProperty.Create(
                nameof(Fill),
                typeof(Brush),
                typeof(MapPolygon),
                null,
                defaultValueCreator: bindable => new SolidColorBrush(Color.FromRgb(95, 205, 218)));

        /// <summary>
        /// Stroke bindable property.
        /// </summary>
        /// <value>
        /// Identifies the <see cref="StrokeProperty"/> dependency property.
        /// </value>
        public static readonly BindableProperty StrokeProperty =
           BindableProperty.Create(
                nameof(Stroke),
                typeof(Brush),
                typeof(MapPolygon),
                null,
                defaultValueCreator: bindable => new SolidColorBrush(Color.FromRgb(20, 127, 139)));

        /// <summary>
        /// The bindable property for the <see cref="StrokeThickness"/>.
        /// </summary>
        /// <value>
        /// Identifies the <see cref="StrokeThicknessProperty"/> dependency property.
        /// </value>
        public static readonly BindableProperty StrokeThicknessProperty =
           BindableProperty.Create(
                nameof(StrokeThickness),
                typeof(double),
                typeof(MapPolygon),
                1d,
                BindingMode.Default);

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the collection of points to represent the polygon.
        /// </summary>
        /// <value> This property takes <see cref="IList{MapLatLng}"/> value and default value is null.</value>
        public IList<MapLatLng>? Points
        {
            // The value starts as an empty observable collection from the constructor rather than
            // null, though it can still be set to null. Replacing or editing it does not update
            // PolygonPath in this class.
            get { return (IList<MapLatLng>)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the fill color that should be applied to <see cref="MapPolygon"/>.The default value is color (95, 205, 218).
        /// </summary>
        /// <value>It takes <see cref="Brush"/> value which provides colors to draw on 2D drawing surface.</value>
        public Brush? Fill
        {
            // The default creator gives each polygon its own brush. A null value is accepted by
            // the property.
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color that should used to stroke the polygon.
        /// </summary>
        /// <value>It takes <see cref="Brush"/> value which provides colors to draw on 2D drawing surface.</value>
        public Brush? Stroke
        {
            // Each polygon gets its own default stroke brush, in a darker tone than the default
            // fill.
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the thickness of the <see cref="MapPolygon"/> it takes the value as double.
        /// </summary>
        /// <value>It accepts double values and its default value is 1.</value>
        /// <example>
        /// <para>The following code example illustrates the initialization of items with <see cref="MapLineLayer"/> and 
        /// how to use the <see cref="StrokeThickness"/> dependency property for changing the line thickness.</para>
        /// <code>
        ///     <maps:SfMaps>
        ///       
        ///             <maps:MapShapeLayer ShapesSource="{local:ImageResource World_map.json}">
        ///       
        ///                 <maps:MapShapeLayer.Sublayer>
        ///       
        ///                     <maps:MapLineLayer>
        ///       
        ///                         <maps:MapPolygon Points="{Binding Points}" StrokeThickness="10">
        ///       
        ///                    </maps:MapLinePolygon>
        ///       
        ///                </maps:MapShapeLayer.Sublayer>
        ///       
        ///            </maps:MapShapeLayer>
        ///       
        /// </maps:SfMaps>
        /// </code>
        /// </example>
        public double StrokeThickness
        {
            // The default is 1, which is thinner than the line default of 2.
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// This is the screen-space outline that the drawing code uses. It is not a bindable
        /// property, so assigning it raises no change notification, and nothing in this class keeps
        /// it in step with Points.
        /// </summary>
        internal PathF PolygonPath
        {
            get; set;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MapPolygon"/> class.
        /// </summary>
        /// <remarks>
        /// A Element is the subclass in .NET MAUI framework that represents polygon elements of map. It helps to draw geographical shapes.
        /// </remarks>
        public MapPolygon()
        {
            // Theme resources are registered under the same key as MapLine, so both element types
            // follow the maps control theme.
            ThemeElement.InitializeThemeResources(this, "SfMapsTheme");
            // Each polygon starts with its own empty list, so code reading Points on a new polygon
            // does not get null unless a caller sets it to null.
            Points = new ObservableCollection<MapLatLng>();
        }

        #endregion

        #region Interface implementations

        /// <summary>
        /// Theme changes need no handling because appearance comes only from the bindable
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
