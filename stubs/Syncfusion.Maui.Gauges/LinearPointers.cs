// Stand-in for Syncfusion.Maui.Gauges: a linear gauge's pointers (bar, shape and content). A
// pointer keeps its value within its gauge's range, and a content pointer keeps its view as its
// child; nothing is drawn.
namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A pointer that marks a value on a linear gauge.
    /// </summary>
    public abstract class LinearPointer : Element
    {
        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(LinearPointer), 0d, coerceValue: (bindable, value) => bindable is LinearPointer { Parent: SfLinearGauge gauge } ? gauge.Clamp((double)value) : value);

        /// <summary>Identifies the <see cref="EnableAnimation"/> bindable property.</summary>
        public static readonly BindableProperty EnableAnimationProperty =
            BindableProperty.Create(nameof(EnableAnimation), typeof(bool), typeof(LinearPointer), false);

        /// <summary>Identifies the <see cref="AnimationEasing"/> bindable property.</summary>
        public static readonly BindableProperty AnimationEasingProperty =
            BindableProperty.Create(nameof(AnimationEasing), typeof(Easing), typeof(LinearPointer), Easing.Linear);

        /// <summary>Gets or sets the value that the pointer marks, kept within its gauge's range.</summary>
        public double Value
        {
            get => (double)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the pointer is animated to its value.</summary>
        public bool EnableAnimation
        {
            get => (bool)this.GetValue(EnableAnimationProperty);
            set => this.SetValue(EnableAnimationProperty, value);
        }

        /// <summary>Gets or sets the easing of the pointer's animation.</summary>
        public Easing AnimationEasing
        {
            get => (Easing)this.GetValue(AnimationEasingProperty);
            set => this.SetValue(AnimationEasingProperty, value);
        }
    }

    /// <summary>
    /// A bar along the axis from its minimum to the value.
    /// </summary>
    public class BarPointer : LinearPointer
    {
        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(BarPointer), null);

        /// <summary>Gets or sets the bar's fill.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }
    }

    /// <summary>
    /// A marker that stands at the value.
    /// </summary>
    public abstract class LinearMarkerPointer : LinearPointer
    {
        /// <summary>Identifies the <see cref="Position"/> bindable property.</summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(GaugeElementPosition), typeof(LinearMarkerPointer), GaugeElementPosition.Outside);

        /// <summary>Identifies the <see cref="Alignment"/> bindable property.</summary>
        public static readonly BindableProperty AlignmentProperty =
            BindableProperty.Create(nameof(Alignment), typeof(GaugeAlignment), typeof(LinearMarkerPointer), GaugeAlignment.Center);

        /// <summary>Gets or sets where the marker stands relative to the line.</summary>
        public GaugeElementPosition Position
        {
            get => (GaugeElementPosition)this.GetValue(PositionProperty);
            set => this.SetValue(PositionProperty, value);
        }

        /// <summary>Gets or sets how the marker is aligned on its value.</summary>
        public GaugeAlignment Alignment
        {
            get => (GaugeAlignment)this.GetValue(AlignmentProperty);
            set => this.SetValue(AlignmentProperty, value);
        }
    }

    /// <summary>
    /// A marker of a given shape.
    /// </summary>
    public class LinearShapePointer : LinearMarkerPointer
    {
        /// <summary>Identifies the <see cref="ShapeType"/> bindable property.</summary>
        public static readonly BindableProperty ShapeTypeProperty =
            BindableProperty.Create(nameof(ShapeType), typeof(ShapeType), typeof(LinearShapePointer), ShapeType.InvertedTriangle);

        /// <summary>Identifies the <see cref="ShapeHeight"/> bindable property.</summary>
        public static readonly BindableProperty ShapeHeightProperty =
            BindableProperty.Create(nameof(ShapeHeight), typeof(double), typeof(LinearShapePointer), 16d);

        /// <summary>Identifies the <see cref="ShapeWidth"/> bindable property.</summary>
        public static readonly BindableProperty ShapeWidthProperty =
            BindableProperty.Create(nameof(ShapeWidth), typeof(double), typeof(LinearShapePointer), 16d);

        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(LinearShapePointer), null);

        /// <summary>Gets or sets the marker's shape.</summary>
        public ShapeType ShapeType
        {
            get => (ShapeType)this.GetValue(ShapeTypeProperty);
            set => this.SetValue(ShapeTypeProperty, value);
        }

        /// <summary>Gets or sets the shape's height.</summary>
        public double ShapeHeight
        {
            get => (double)this.GetValue(ShapeHeightProperty);
            set => this.SetValue(ShapeHeightProperty, value);
        }

        /// <summary>Gets or sets the shape's width.</summary>
        public double ShapeWidth
        {
            get => (double)this.GetValue(ShapeWidthProperty);
            set => this.SetValue(ShapeWidthProperty, value);
        }

        /// <summary>Gets or sets the shape's fill.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }
    }

    /// <summary>
    /// A marker that is a view of the caller's.
    /// </summary>
    public class LinearContentPointer : LinearMarkerPointer
    {
        /// <summary>Identifies the <see cref="Content"/> bindable property.</summary>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(LinearContentPointer), null, propertyChanged: GaugeChildren.Replace);

        /// <summary>Gets or sets the view that the marker shows.</summary>
        public View Content
        {
            get => (View)this.GetValue(ContentProperty);
            set => this.SetValue(ContentProperty, value);
        }
    }
}
