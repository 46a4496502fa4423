using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui;
using Syncfusion.Maui.Themes;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// A MapArc class is a subclass of Element that draw a MapArc shape and has properties to specify the shape color, Arc size, and shape opacity etc.
    /// </summary>
    public sealed class MapArc : Element, IThemeElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MapArc"/> class.
        /// </summary>
        public MapArc()
        {
            // Registers this element with the theme resources under the "SfMapsTheme" key. It runs
            // in the constructor, so it happens once per arc, before the arc is added to any
            // layer.
            ThemeElement.InitializeThemeResources(this, "SfMapsTheme");
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the From value for <see cref="MapArc"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapArc From="55,10"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapArc arc = new MapArc();
        /// arc.From = new MapLatLng(55,10);
        /// this.Maps.Layers.Add(arc);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="MapLatLng"/> values and its default value is (0, 0). </value>
        public MapLatLng From
        {
            // The default comes from a creator delegate, so every arc gets its own (0, 0)
            // MapLatLng rather than one shared instance. A change makes the layer rebuild the
            // path, but only once the map has a non-empty plot area.
            get { return (MapLatLng)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        /// <summary>
        /// Gets or sets the To value for <see cref="MapArc"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapArc To="65,35"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapArc arc = new MapArc();
        /// arc.To = new MapLatLng(65,35);
        /// this.Maps.Layers.Add(arc);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="MapLatLng"/> values and its default value is (0, 0). </value>
        public MapLatLng To
        {
            // Same default and rebuild rule as From. The arc bends to the same side whichever end
            // is From, because the layer flips the offset when From lies right of To on screen.
            get { return (MapLatLng)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StrokeThickness factor value for <see cref="MapArc"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapArc StrokeThickness="3"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapArc arc = new MapArc();
        /// arc.StrokeThickness = 3;
        /// this.Maps.Layers.Add(arc);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="double"/> values and its default value is 2. </value>
        public double StrokeThickness
        {
            // Not clamped. The layer narrows it to float for the canvas stroke size, and a change
            // only repaints; the stored path is kept.
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height factor value for <see cref="MapArc"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapArc HeightFactor="0.1"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapArc arc = new MapArc();
        /// arc.HeightFactor = 0.1;
        /// this.Maps.Layers.Add(arc);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="double"/> values and its default value is 0.2. </value>
        /// <value>It should be between -1 to 1. </value>

        public double HeightFactor
        {
            // The coerce callback clamps any value to [-1, 1], so 1.5 reads back as 1. The sign
            // picks which side of the line the arc bends to. The bend grows with both the
            // magnitude and the on-screen distance between the ends.
            get { return (double)GetValue(HeightFactorProperty); }
            set { SetValue(HeightFactorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the control point factor value for <see cref="MapArc"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapArc ControlPointFactor="0.1"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapArc arc = new MapArc();
        /// arc.ControlPointFactor = 0.1;
        /// this.Maps.Layers.Add(arc);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="double"/> values and its default value is 0.5. </value>
        /// <value>It should be between 0 to 1. </value>
        public double ControlPointFactor
        {
            // Clamped to [0, 1]. It places the base of the control point along the line, from From
            // (0) to To (1). The value 0.5 is midway and gives a symmetric arc.
            get { return (double)GetValue(ControlPointFactorProperty); }
            set { SetValue(ControlPointFactorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Stroke value for <see cref="MapArc"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapArc Stroke="Red"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapArc arc = new MapArc();
        /// arc.Stroke = new SolidColorBrush(Colors.Red);
        /// this.Maps.Layers.Add(arc);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="Brush"/> values and its default value is the <see cref="Color"/> (47, 94, 255).</value>
        public Brush Stroke
        {
            // The default brush is created per arc and is opaque, since FromRgb sets no alpha. The
            // layer draws with the single colour that ToColor returns from the brush.
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Stroke dashArray for <see cref="MapArc"/>.
        /// </summary>
        /// <value>It accepts <see cref="DoubleCollection"/> values and its default value is an empty collection. </value>
        /// <value>It should consists only positive double values. </value>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapArc StrokeDashArray="1,2,2,3,4,5"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapArc arc = new MapArc();
        /// arc.StrokeDashArray = new DoubleCollection() {1,2,2,3,4,5};
        /// this.Maps.Layers.Add(arc);
        /// ]]></code>
        /// </example>
        public DoubleCollection StrokeDashArray
        {
            // Passed to the canvas as a float array each time the arc is drawn, so a change only
            // repaints. The default is a fresh empty collection per arc.
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The dependency property for the From of the <see cref="MapArc"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="From" />.</returns>
        public static readonly BindableProperty FromProperty =
            BindableProperty.Create(nameof(From), typeof(MapLatLng), typeof(MapArc), null, BindingMode.OneWay, null, null, null, null, (BindableObject bindable) => new MapLatLng(0, 0));


        /// <summary>
        /// The dependency property for the From To the <see cref="MapArc"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="To" />.</returns>
        public static readonly BindableProperty ToProperty =
            BindableProperty.Create(nameof(To), typeof(MapLatLng), typeof(MapArc), null, BindingMode.OneWay, null, null, null, null, (BindableObject bindable) => new MapLatLng(0, 0));

        /// <summary>
        /// The dependency property for the StrokeThickness of the <see cref="MapArc"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="StrokeThickness" />.</returns>
        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(MapArc), 2.0);

        /// <summary>
        /// The dependency property for the Height factor of the <see cref="MapArc"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="HeightFactor" />.</returns>
        public static readonly BindableProperty HeightFactorProperty =
            BindableProperty.Create(nameof(HeightFactor), typeof(double), typeof(MapArc), 0.2, coerceValue:
                (bindable, value) => Math.Clamp((double)value, -1, 1));

        /// <summary>
        /// The dependency property for the Control point factor of the <see cref="MapArc"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="ControlPointFactor" />.</returns>
        public static readonly BindableProperty ControlPointFactorProperty =
            BindableProperty.Create(nameof(ControlPointFactor), typeof(double), typeof(MapArc), 0.5, coerceValue:
                (bindable, value) => Math.Clamp((double)value, 0, 1));

        /// <summary>
        /// The dependency property for the Stroke of the <see cref="MapArc"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="Stroke" />.</returns>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(MapArc), null, BindingMode.OneWay, defaultValueCreator: (bindable) => new SolidColorBrush(Color.FromRgb(47, 94, 255)));

        /// <summary>
        /// The dependency property for the Stroke dash array of the <see cref="MapArc"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="StrokeDashArray" />.</returns>
        public static readonly BindableProperty StrokeDashArrayProperty =
            BindableProperty.Create(nameof(StrokeDashArray), typeof(DoubleCollection), typeof(MapArc), null, BindingMode.OneWay, defaultValueCreator: (bindable) => new DoubleCollection());

        /// <summary>
        /// Screen positions of From and To, written by MapArcLayer.CreateArc. They keep the last
        /// computed values until the layer rebuilds the arc.
        /// </summary>
        internal Point FromPoint { get; set; }

        internal Point ToPoint { get; set; }

        /// <summary>
        /// Null until the layer first builds the arc. It is an empty path if the layer had no map
        /// at that time.
        /// </summary>
        internal PathF? ArcPath{get; set;}

        /// <summary>
        /// Control point of the quadratic curve. The curve runs through FromPoint and ToPoint but
        /// not through this point.
        /// </summary>
        internal Point? ControlPoint { get; set; }

        #endregion		

        void IThemeElement.OnCommonThemeChanged(string e, string i)
        {

        }

        void IThemeElement.OnControlThemeChanged(string e, string i)
        {

        }
    }
}
