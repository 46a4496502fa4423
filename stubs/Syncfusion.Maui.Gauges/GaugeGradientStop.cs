// Stand-in for Syncfusion.Maui.Gauges: a colour at a value of the axis, for gradient ranges and
// pointers.
namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A colour that a gradient takes at a value of the axis.
    /// </summary>
    public class GaugeGradientStop : BindableObject
    {
        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(GaugeGradientStop), 0d);

        /// <summary>Identifies the <see cref="Color"/> bindable property.</summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(GaugeGradientStop), null);

        /// <summary>Gets or sets the value of the axis where the colour stands.</summary>
        public double Value
        {
            get => (double)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets the colour.</summary>
        public Color Color
        {
            get => (Color)this.GetValue(ColorProperty);
            set => this.SetValue(ColorProperty, value);
        }
    }
}
