using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Maps
{
	/// <summary>
	/// Represents a base class for defining a polyline structure in the map.
	/// </summary>
	public sealed class MapPolyline : Element, IThemeElement
	{
		#region BindableProperties

		/// <summary>
		/// The Points property of the MapPolyline.
		/// </summary>
		/// <remarks> A collection of curves that connect two or more LatLongs. </remarks>
		public static readonly BindableProperty PointsProperty =
			BindableProperty.Create(nameof(Points), typeof(IList<MapLatLng>), typeof(MapPolyline), null);

		/// <summary>
		/// The StrokeThickness property of the MapPolyline.
		/// </summary>
		/// <remarks> Gets or sets the thickness of the polyline border. The default value is 2. </remarks>
		public static readonly BindableProperty StrokeThicknessProperty =
			BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(MapPolyline), 2d);

		/// <summary>
		/// The StrokeLineCap property of the MapPolyline.
		/// </summary>
		/// <remarks> Gets or sets the shape of the polyline line's ends. The default value is <see cref="LineCap.Butt"/>. </remarks>
		public static readonly BindableProperty StrokeLineCapProperty =
			BindableProperty.Create(nameof(StrokeLineCap), typeof(LineCap), typeof(MapPolyline), LineCap.Butt);

		/// <summary>
		/// The Stroke property of the MapPolyline.
		/// </summary>
		/// <remarks> Gets or sets the border brush for the polyline to indicate its boundaries.</remarks>
		public static readonly BindableProperty StrokeProperty =
			BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(MapPolyline), defaultBindingMode: BindingMode.OneWay, defaultValueCreator: bindable => new SolidColorBrush(Color.FromRgb(47, 94, 255)));

		/// <summary>
		/// The StrokeDashArray property of the MapPolyline.
		/// </summary>
		/// <remarks> Gets or sets the pattern of dashes and gaps that is used to outline the polylines.</remarks>
		public static readonly BindableProperty StrokeDashArrayProperty =
			BindableProperty.Create(nameof(StrokeDashArray), typeof(DoubleCollection), typeof(MapPolyline), defaultBindingMode: BindingMode.OneWay, defaultValueCreator: bindable => new DoubleCollection());

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MapPolyline"/> class.
		/// </summary>
		public MapPolyline()
		{
			// Theme resources are loaded before Points is set so the default brushes are in place
			// when the polyline is first drawn.
			this.InitializeThemeResources("SfMapsTheme");
			// Each instance gets its own ObservableCollection, so the layer can listen for point
			// additions and redraw the line.
			Points = new ObservableCollection<MapLatLng>();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the collection of <see cref="MapLatLng"/> points that forms the MapPolyline.
		/// </summary>
		/// <value>Represents the points of the polyline object. The default value is <see langword="null"/></value>
		public IList<MapLatLng> Points
		{
			// Points may be replaced with any IList; only collections that raise change
			// notifications trigger a redraw when edited in place.
			get { return (IList<MapLatLng>)GetValue(PointsProperty); }
			set { SetValue(PointsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the thickness of the polyline border.
		/// </summary>
		public double StrokeThickness
		{
			get { return (double)GetValue(StrokeThicknessProperty); }
			set { SetValue(StrokeThicknessProperty, value); }
		}

		/// <summary>
		/// Gets or sets the shape of the polyline line's ends.
		/// </summary>
		public LineCap StrokeLineCap
		{
			get { return (LineCap)GetValue(StrokeLineCapProperty); }
			set { SetValue(StrokeLineCapProperty, value); }
		}

		/// <summary>
		/// Gets or sets the border brush for the polyline to indicate its boundaries.
		/// </summary>
		public Brush Stroke
		{
			get { return (Brush)GetValue(StrokeProperty); }
			set { SetValue(StrokeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the pattern of dashes and gaps that is used to outline the polylines.
		/// </summary>
		public DoubleCollection StrokeDashArray
		{
			get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
			set { SetValue(StrokeDashArrayProperty, value); }
		}

		/// <summary>
		/// Gets or sets the PolylinePath.
		/// </summary>
		internal PathF PolylinePath { get; set; }
		#endregion

		#region Method
		void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
		{
		}

		void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
		{
		}
		#endregion
	}
}
