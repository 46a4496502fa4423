using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// A MapCircle class is a subclass of Element that draw a MapCircle shape and has properties to specify the shape color, MapCircle size, and shape opacity etc.
    /// </summary>
    public sealed class MapCircle : Element, IThemeElement
    {  
        #region Public properties

        /// <summary>
        /// Gets or sets the center value for <see cref="MapCircle"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapCircle Center="55,10"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapCircle mapCircle = new MapCircle();
        /// mapCircle.Center = new MapLatLng(55,10);
        /// this.Maps.Layers.Add(mapCircle);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="MapLatLng"/> values and its default value is (0, 0). </value>
        public MapLatLng Center
        {
            // The default comes from a creator delegate, so every circle gets its own (0, 0)
            // MapLatLng instead of a shared one.
            get { return (MapLatLng)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the radius value for <see cref="MapCircle"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapCircle Radius="3"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapCircle mapCircle = new MapCircle();
        /// mapCircle.Radius = 3;
        /// this.Maps.Layers.Add(mapCircle);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="double"/> values and its default value is 5. </value>
        public double Radius
        {
            // The default is written 5.0 because the property type is double, and a bindable
            // property's default must match that type. No coercion is applied, so zero or negative
            // values are stored as given.
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the fill value for <see cref="MapCircle"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapCircle Fill="Red"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapCircle mapCircle = new MapCircle();
        /// mapCircle.Fill = new SolidColorBrush(Colors.Red);
        /// this.Maps.Layers.Add(mapCircle);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="Brush"/> values and its default value is <see cref="Color.FromArgb(string hex)" />.</value>
        public Brush Fill 
        {
            // The default fill is built from an eight-digit ARGB hex string, so it carries its own
            // alpha, unlike the default stroke. Each circle gets its own brush instance.
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke value for <see cref="MapCircle"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapCircle Stroke="Red"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapCircle mapCircle = new MapCircle();
        /// mapCircle.Stroke = new SolidColorBrush(Colors.Red);
        /// this.Maps.Layers.Add(mapCircle);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="Brush"/> values and its default value is <see cref="Color.FromArgb(string hex)" /></value>
        public Brush Stroke
        {
            // The default stroke is made with FromRgb and so is fully opaque. Like Fill, it is
            // created per circle, so changing one circle's default brush leaves the others
            // unchanged.
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke thickness value for <see cref="MapCircle"/>.
        /// </summary>
        /// <example>            
        /// <code><![CDATA[
        /// <maps:MapCircle StrokeThickness="3"/>
        /// ]]></code>
        /// </example>
        /// <example>            
        /// <code><![CDATA[
        /// MapCircle mapCircle = new MapCircle();
        /// mapCircle.StrokeThickness = 3;
        /// this.Maps.Layers.Add(mapCircle);
        /// ]]></code>
        /// </example>
        /// <value>It accepts <see cref="double"/> values and its default value is 1.0. </value>
        public double StrokeThickness
        {
            // Written as 1.0 for the same type-matching reason as Radius. It is not clamped, so
            // negative values are kept as set.
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The dependency property for the Center of the <see cref="MapCircle"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="Center" />.</returns>
        public static readonly BindableProperty CenterProperty =
            BindableProperty.Create(nameof(Center), typeof(MapLatLng), typeof(MapCircle), null, BindingMode.OneWay, null, null, null, null, (BindableObject bindable) => new MapLatLng(0, 0));

        /// <summary>
        /// The dependency property for the Radius of the <see cref="MapCircle"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="Radius" />.</returns>
        public static readonly BindableProperty RadiusProperty =
            BindableProperty.Create(nameof(Radius), typeof(double), typeof(MapCircle), 5.0);

        /// <summary>
        /// The dependency property for the Fill of the <see cref="MapCircle"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="Fill" />.</returns>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(MapCircle), null, BindingMode.OneWay, null, null, null, null, (BindableObject bindable) => new SolidColorBrush(Color.FromArgb("#80ea2f2a")));

        /// <summary>
        /// The dependency property for the Stroke of the <see cref="MapCircle"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="Stroke" />.</returns>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(MapCircle), null, BindingMode.OneWay, null, null, null, null, (BindableObject bindable) => new SolidColorBrush(Color.FromRgb(209, 54, 50)));

        /// <summary>
        /// The dependency property for the StrokeThickness of the <see cref="MapCircle"/>.
        /// </summary>
        /// <returns>The <see cref="BindableProperty"/> for <see cref="StrokeThickness" />.</returns>
        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(MapCircle), 1.0);

        #endregion		

        void IThemeElement.OnCommonThemeChanged(string e, string i)
        {

        }

        void IThemeElement.OnControlThemeChanged(string e, string i)
        {

        }
    }
}
