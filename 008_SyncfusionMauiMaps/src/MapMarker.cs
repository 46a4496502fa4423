using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a class to draw marker for default bing maps.
    /// </summary>
    public class MapMarker : Element, IThemeElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MapMarker"/> class.
        /// </summary>
        public MapMarker()
        {
            // Registers the marker with the "SfMapsTheme" resource key; the key must match the
            // theme dictionary name or the marker gets no theme values.
            ThemeElement.InitializeThemeResources(this, "SfMapsTheme");
        }

        #endregion

        #region Fields

        /// <summary>
        /// Defines a property that gets or sets Latitude bindable property.
        /// </summary>
        public static readonly BindableProperty LatitudeProperty =
            BindableProperty.Create(nameof(Latitude), typeof(double), typeof(MapMarker), null);

        /// <summary>
        /// Initializes the Longitude property.
        /// </summary>
        public static readonly BindableProperty LongitudeProperty =
             BindableProperty.Create(nameof(Longitude), typeof(double), typeof(MapMarker), null);

        /// <summary>
        /// Identifies the IconType property.
        /// </summary>       
        public static readonly BindableProperty IconTypeProperty =
            BindableProperty.Create(nameof(IconType), typeof(MapIconType), typeof(MapMarker), MapIconType.Circle);



        /// <summary>
        /// Identifies the IconFill property. 
        /// </summary>
        public static readonly BindableProperty IconFillProperty =
            BindableProperty.Create(nameof(IconFill), typeof(Brush), typeof(MapMarker), null, defaultValueCreator: (bindable) => new SolidColorBrush(Color.FromRgb(138,69, 175)), defaultBindingMode: BindingMode.TwoWay);



        /// <summary>
        /// Identifies the IconStroke bindable property.       
        /// </summary>
        public static readonly BindableProperty IconStrokeProperty =
            BindableProperty.Create(nameof(IconStroke), typeof(Brush), typeof(MapMarker), null, defaultValueCreator: (bindable) => new SolidColorBrush(Color.FromRgb(255, 255, 255)), defaultBindingMode: BindingMode.TwoWay);




        /// <summary>
        /// Identifies the IconStrokeThickness bindable property.       
        /// </summary>
        public static readonly BindableProperty IconStrokeThicknessProperty =
            BindableProperty.Create(nameof(IconStrokeThickness), typeof(double), typeof(MapMarker), 1.0d);



        /// <summary>
        /// Identifies the IconHeight bindable property.       
        /// </summary>
        public static readonly BindableProperty IconHeightProperty =
            BindableProperty.Create(nameof(IconHeight), typeof(double), typeof(MapMarker), 8.0d);


        /// <summary>
        /// Identifies the IconWidth bindable property.  
        /// </summary>        
        public static readonly BindableProperty IconWidthProperty =
            BindableProperty.Create(nameof(IconWidth), typeof(double), typeof(MapMarker), 8.0d);


       
        /// <summary>
        /// Identifies HorizontalAlignment bindable property.
        /// </summary>
        public static readonly BindableProperty HorizontalAlignmentProperty =
             BindableProperty.Create(nameof(HorizontalAlignment), typeof(MapAlignment), typeof(MapMarker), MapAlignment.Center);


        /// <summary>
        /// Identifies VerticalAlignment bindable property.        
        /// </summary>
        public static readonly BindableProperty VerticalAlignmentProperty  =
           BindableProperty.Create(nameof(VerticalAlignment), typeof(MapAlignment), typeof(MapMarker), MapAlignment.Center);


        /// <summary>
        /// Identifies the Offset bindable property.
        /// </summary>
        public static readonly BindableProperty OffsetProperty  = 
                BindableProperty.Create(nameof(Offset), typeof(Point), typeof(MapMarker), null, defaultValueCreator: (bindable) => new Point(0D, 0D), defaultBindingMode: BindingMode.TwoWay);


        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the latitude of the marker.
        /// </summary>
        /// <value>The double value that specifies the latitude of the marker location.</value>
        public double Latitude
        {
            // The property's default is created from null, so an unset latitude reads back as 0.0
            // for a double; a marker never given a position sits at 0,0.
            get { return (double)GetValue(LatitudeProperty); }
            set { SetValue(LatitudeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the longitude of the marker.
        /// </summary>
        /// <value>The double value that specifies the longitude of the marker location.</value>
        public double Longitude
        {
            // Like Latitude, an unset longitude reads back as 0.0.
            get { return (double)GetValue(LongitudeProperty); }
            set { SetValue(LongitudeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the icon shape for the markers.
        /// </summary>
        /// <value>This property takes the <see cref="MapIconType"/> as values to display desired icon for the marker. Defaults to <see cref="MapIconType.Circle"/>.</value>
        public MapIconType IconType
        {
            get { return (MapIconType)GetValue(IconTypeProperty); }
            set { SetValue(IconTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the inner color of the marker.
        /// </summary>
        /// <value>
        /// This property takes the <see cref="Brush"/> as values, 
        /// Default value is rgba(138, 69, 175, 1.00)
        /// </value>
        public Brush IconFill
        {
            // The default brush is made per marker by the default value creator, so markers do not
            // share one brush instance.
            get { return (Brush)GetValue(IconFillProperty); }
            set { SetValue(IconFillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke color for markers.
        /// </summary>
        /// <value>
        /// This property takes <see cref="Brush"/> as value, 
        /// Default value is rgba(255, 255, 255, 1.00)
        /// </value>
        public Brush IconStroke
        {
            get { return (Brush)GetValue(IconStrokeProperty); }
            set { SetValue(IconStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke thickness for marker icon.
        /// </summary> 
        /// <value>The double value that specifies the stroke thickness for marker. Defaults to <c>1.0</c>.</value>
        public double IconStrokeThickness
        {
            get { return (double)GetValue(IconStrokeThicknessProperty); }
            set { SetValue(IconStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the marker.
        /// </summary>
        /// <value>
        /// This property takes the double as values,
        /// Default value is 8.0
        /// </value>
        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }


        /// <summary>
        /// Gets or sets the width of the marker.
        /// </summary>
        /// <value>
        /// This property takes the double as values,
        /// Default value is 8.0
        /// </value>
        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the horizontal position of the marker.
        /// </summary>
        /// <value>This property takes value as <see cref="MapAlignment"/>, whereas <see cref="MapAlignment.Far"/> will align on right side, <see cref="MapAlignment.Near"/> will align on left side and <see cref="MapAlignment.Center"/> will align on center.
        ///  Default value is <see cref="MapAlignment.Center"/>.</value>
        public MapAlignment HorizontalAlignment
        {
            get { return (MapAlignment)GetValue(HorizontalAlignmentProperty); }
            set { SetValue(HorizontalAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical position of the marker.
        /// </summary>
        /// <value>This property takes value as <see cref="MapAlignment"/>, whereas <see cref="MapAlignment.Far"/> will align at the bottom, <see cref="MapAlignment.Near"/> will align at the top and <see cref="MapAlignment.Center"/> will align at the center. Default value is <see cref="MapAlignment.Center"/>.</value>
        public MapAlignment VerticalAlignment
        {
            get { return (MapAlignment)GetValue(VerticalAlignmentProperty); }
            set { SetValue(VerticalAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the offset of the marker.
        /// </summary>
        /// <value>This property takes the <see cref="Point"/> as values to display the marker in an exact position based on longitude and latitude. Default value is new Point(0,0)</value>
        public Point Offset
        {
            get { return (Point)GetValue(OffsetProperty); }
            set { SetValue(OffsetProperty, value); }
        }

        /// <summary>
        /// The point to set position for marker.
        /// </summary>
        internal PointF Position {get; set;}

        /// <summary>
        /// Holds a view used in place of the drawn icon; it is not a bindable property, so setting
        /// it raises no change notification.
        /// </summary>
        internal View CustomView { get; set; }

        /// <summary>
        /// Plain flag with no notification; whatever sets it must also trigger any redraw.
        /// </summary>
        internal bool IsInsideView { get; set; }

        /// <summary>
        /// Stores the bounds of the marker.
        /// </summary>        
        internal RectF Bounds { get; set; }

        #endregion

        #region Implementation

        #region IThemeElement
   
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
          
        }
       
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
          
        }
        #endregion

        /// <summary>
        /// Draws the marker based on its icon type, fill, stroke and size.
        /// </summary>
        /// <param name="canvas">The canvas to draw the marker.</param>
        /// <param name="rect">The rectangle area to draw the marker.</param>
        protected internal void DrawMarker(ICanvas canvas, Rect rect)
        {
            // The icon path is centred on the rectangle centre and sized to the rectangle, not to
            // IconWidth and IconHeight, so the caller must pass a rectangle already sized from
            // those values.
            PathF markerPath = GetMarkerIconPath(rect.Center, (float)rect.Width, (float)rect.Height);
            // GetMarkerIconPath always returns a new path, so this check never skips drawing; an
            // IconType with no shape branch yields an empty path and draws nothing visible.
            if (markerPath != null)
            {
                // ToColor reduces the stroke brush to a single colour, so a gradient stroke is
                // drawn flat, while the fill below keeps the full brush.
                canvas.StrokeColor = IconStroke.ToColor();
                canvas.StrokeSize = (float)IconStrokeThickness;
                // The fill paint is bounded by the path bounds so gradient fills stretch across
                // the icon itself rather than the whole canvas.
                canvas.SetFillPaint(IconFill, markerPath.Bounds);
                // The stroke is drawn before the fill, so the fill paints over the inner half of
                // the stroke; swapping the order makes the outline look thicker.
                canvas.DrawPath(markerPath);
                canvas.FillPath(markerPath);
            }
        }

        private PathF GetMarkerIconPath(PointF center, float iconWidth, float iconHeight)
        {
            PathF path = new PathF();
            // Half sizes place each shape around the centre; for an 8 by 8 icon at (100, 50) the
            // square spans 96 to 104 across and 46 to 54 down.
            float halfWidth = iconWidth / 2;
            float halfHeight = iconHeight /2;

            if (IconType == MapIconType.Circle)
            {
                // Exact float equality picks a true circle only for identical sizes; any
                // difference, however small, draws an ellipse.
                if (iconWidth == iconHeight)
                {
                    path.AppendCircle(center.X, center.Y, halfWidth);
                }
                else
                {
                    // The ellipse is given by its top-left corner and full size, hence the centre
                    // minus the half sizes.
                    path.AppendEllipse(center.X - (halfWidth), center.Y - (halfHeight), iconWidth, iconHeight);
                }
            }
            else if (IconType == MapIconType.Square)
            {
                path.AppendRectangle(center.X - halfWidth, center.Y - halfHeight, iconWidth, iconHeight);
            }
            else if (IconType == MapIconType.Diamond)
            {
                // The diamond runs top, right, bottom, left and back to top, touching the middle
                // of each edge of the icon rectangle.
                path.MoveTo(center.X, center.Y - halfHeight);
                path.LineTo(center.X + halfWidth, center.Y);
                path.LineTo(center.X, center.Y + halfHeight);
                path.LineTo(center.X - halfWidth, center.Y);
                path.LineTo(center.X, center.Y - halfHeight);
                path.Close();
            }
            else if (IconType == MapIconType.Triangle)
            {
                // The triangle points up, with its apex at the top centre and its base along the
                // bottom edge of the icon rectangle.
                path.MoveTo(center.X, center.Y - halfHeight);
                path.LineTo(center.X + halfWidth, center.Y + halfHeight);
                path.LineTo(center.X - halfWidth, center.Y + halfHeight);
                path.LineTo(center.X, center.Y - halfHeight);
                path.Close();
            }
            return path;
        }       
        #endregion
    }
}
