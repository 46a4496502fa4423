// Stand-in for Syncfusion.Maui.Gauges: the look of an axis line and of axis labels. They keep what
// is set; nothing is drawn.
namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// The look of a radial axis's line.
    /// </summary>
    public class RadialLineStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="Thickness"/> bindable property.</summary>
        public static readonly BindableProperty ThicknessProperty =
            BindableProperty.Create(nameof(Thickness), typeof(double), typeof(RadialLineStyle), 10d);

        /// <summary>Identifies the <see cref="ThicknessUnit"/> bindable property.</summary>
        public static readonly BindableProperty ThicknessUnitProperty =
            BindableProperty.Create(nameof(ThicknessUnit), typeof(SizeUnit), typeof(RadialLineStyle), SizeUnit.Pixel);

        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(RadialLineStyle), null);

        /// <summary>Gets or sets the line's thickness, in <see cref="ThicknessUnit"/>.</summary>
        public double Thickness
        {
            get => (double)this.GetValue(ThicknessProperty);
            set => this.SetValue(ThicknessProperty, value);
        }

        /// <summary>Gets or sets how the thickness is given.</summary>
        public SizeUnit ThicknessUnit
        {
            get => (SizeUnit)this.GetValue(ThicknessUnitProperty);
            set => this.SetValue(ThicknessUnitProperty, value);
        }

        /// <summary>Gets or sets the line's fill.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }
    }

    /// <summary>
    /// The look of a linear gauge's axis line.
    /// </summary>
    public class LinearLineStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="Thickness"/> bindable property.</summary>
        public static readonly BindableProperty ThicknessProperty =
            BindableProperty.Create(nameof(Thickness), typeof(double), typeof(LinearLineStyle), 10d);

        /// <summary>Identifies the <see cref="CornerStyle"/> bindable property.</summary>
        public static readonly BindableProperty CornerStyleProperty =
            BindableProperty.Create(nameof(CornerStyle), typeof(CornerStyle), typeof(LinearLineStyle), CornerStyle.BothFlat);

        /// <summary>Gets or sets the line's thickness.</summary>
        public double Thickness
        {
            get => (double)this.GetValue(ThicknessProperty);
            set => this.SetValue(ThicknessProperty, value);
        }

        /// <summary>Gets or sets the shape of the line's ends.</summary>
        public CornerStyle CornerStyle
        {
            get => (CornerStyle)this.GetValue(CornerStyleProperty);
            set => this.SetValue(CornerStyleProperty, value);
        }
    }

    /// <summary>
    /// The look of an axis's labels.
    /// </summary>
    public class GaugeLabelStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(GaugeLabelStyle), null);

        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(GaugeLabelStyle), 12d);

        /// <summary>Gets or sets the labels' colour.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        /// <summary>Gets or sets the labels' font size.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }
    }
}
