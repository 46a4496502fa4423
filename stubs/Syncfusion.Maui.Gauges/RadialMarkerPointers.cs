// Stand-in for Syncfusion.Maui.Gauges: a radial axis's marker pointers, a marker on the axis at the
// value: a shape pointer keeps its shape and look. Nothing is drawn.
namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A pointer that marks its value with a marker on the axis, ringed while it is dragged.
    /// </summary>
    public abstract class MarkerPointer : RadialPointer
    {
        /// <summary>Identifies the <see cref="OverlayFill"/> bindable property.</summary>
        public static readonly BindableProperty OverlayFillProperty =
            BindableProperty.Create(nameof(OverlayFill), typeof(Brush), typeof(MarkerPointer), null);

        /// <summary>Identifies the <see cref="OverlayRadius"/> bindable property.</summary>
        public static readonly BindableProperty OverlayRadiusProperty =
            BindableProperty.Create(nameof(OverlayRadius), typeof(double), typeof(MarkerPointer), double.NaN);

        /// <summary>Gets or sets the fill of the ring around the dragged marker.</summary>
        public Brush OverlayFill
        {
            get => (Brush)this.GetValue(OverlayFillProperty);
            set => this.SetValue(OverlayFillProperty, value);
        }

        /// <summary>Gets or sets the radius of the ring around the dragged marker.</summary>
        public double OverlayRadius
        {
            get => (double)this.GetValue(OverlayRadiusProperty);
            set => this.SetValue(OverlayRadiusProperty, value);
        }
    }

    /// <summary>
    /// A marker of a given shape.
    /// </summary>
    public class ShapePointer : MarkerPointer
    {
        /// <summary>Identifies the <see cref="ShapeType"/> bindable property.</summary>
        public static readonly BindableProperty ShapeTypeProperty =
            BindableProperty.Create(nameof(ShapeType), typeof(ShapeType), typeof(ShapePointer), ShapeType.InvertedTriangle);

        /// <summary>Identifies the <see cref="ShapeHeight"/> bindable property.</summary>
        public static readonly BindableProperty ShapeHeightProperty =
            BindableProperty.Create(nameof(ShapeHeight), typeof(double), typeof(ShapePointer), 16d);

        /// <summary>Identifies the <see cref="ShapeWidth"/> bindable property.</summary>
        public static readonly BindableProperty ShapeWidthProperty =
            BindableProperty.Create(nameof(ShapeWidth), typeof(double), typeof(ShapePointer), 16d);

        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(ShapePointer), null);

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(ShapePointer), null);

        /// <summary>Identifies the <see cref="BorderWidth"/> bindable property.</summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(ShapePointer), 0d);

        /// <summary>Gets or sets the marker's shape.</summary>
        public ShapeType ShapeType
        {
            get => (ShapeType)this.GetValue(ShapeTypeProperty);
            set => this.SetValue(ShapeTypeProperty, value);
        }

        /// <summary>Gets or sets the marker's height.</summary>
        public double ShapeHeight
        {
            get => (double)this.GetValue(ShapeHeightProperty);
            set => this.SetValue(ShapeHeightProperty, value);
        }

        /// <summary>Gets or sets the marker's width.</summary>
        public double ShapeWidth
        {
            get => (double)this.GetValue(ShapeWidthProperty);
            set => this.SetValue(ShapeWidthProperty, value);
        }

        /// <summary>Gets or sets the marker's fill.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }

        /// <summary>Gets or sets the marker's outline.</summary>
        public Brush Stroke
        {
            get => (Brush)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>Gets or sets the width of the marker's outline.</summary>
        public double BorderWidth
        {
            get => (double)this.GetValue(BorderWidthProperty);
            set => this.SetValue(BorderWidthProperty, value);
        }
    }
}
