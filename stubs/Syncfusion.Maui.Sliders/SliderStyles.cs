// Stand-in for Syncfusion.Maui.Sliders: the styles of a slider's track, thumbs, dividers and
// labels. They keep what is set and bound; nothing is drawn.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// The colours of a slider's track.
    /// </summary>
    public class SliderTrackStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="ActiveFill"/> bindable property.</summary>
        public static readonly BindableProperty ActiveFillProperty =
            BindableProperty.Create(nameof(ActiveFill), typeof(Brush), typeof(SliderTrackStyle), null);

        /// <summary>Identifies the <see cref="InactiveFill"/> bindable property.</summary>
        public static readonly BindableProperty InactiveFillProperty =
            BindableProperty.Create(nameof(InactiveFill), typeof(Brush), typeof(SliderTrackStyle), null);

        /// <summary>Gets or sets the fill of the track between the thumbs, or up to the thumb.</summary>
        public Brush ActiveFill
        {
            get => (Brush)this.GetValue(ActiveFillProperty);
            set => this.SetValue(ActiveFillProperty, value);
        }

        /// <summary>Gets or sets the fill of the rest of the track.</summary>
        public Brush InactiveFill
        {
            get => (Brush)this.GetValue(InactiveFillProperty);
            set => this.SetValue(InactiveFillProperty, value);
        }
    }

    /// <summary>
    /// The look of a slider's thumbs.
    /// </summary>
    public class SliderThumbStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(SliderThumbStyle), null);

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(SliderThumbStyle), null);

        /// <summary>Identifies the <see cref="StrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(SliderThumbStyle), 0d);

        /// <summary>Identifies the <see cref="Radius"/> bindable property.</summary>
        public static readonly BindableProperty RadiusProperty =
            BindableProperty.Create(nameof(Radius), typeof(double), typeof(SliderThumbStyle), 10d);

        /// <summary>Gets or sets the thumb's fill.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }

        /// <summary>Gets or sets the thumb's outline.</summary>
        public Brush Stroke
        {
            get => (Brush)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>Gets or sets the width of the thumb's outline.</summary>
        public double StrokeThickness
        {
            get => (double)this.GetValue(StrokeThicknessProperty);
            set => this.SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the thumb's radius, which is also how near a touch must be to take the thumb.</summary>
        public double Radius
        {
            get => (double)this.GetValue(RadiusProperty);
            set => this.SetValue(RadiusProperty, value);
        }
    }

    /// <summary>
    /// The look of the ring around a thumb that is being dragged.
    /// </summary>
    public class SliderThumbOverlayStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(SliderThumbOverlayStyle), null);

        /// <summary>Gets or sets the ring's fill.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }
    }

    /// <summary>
    /// The look of the dots a slider shows at each interval.
    /// </summary>
    public class SliderDividerStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="ActiveFill"/> bindable property.</summary>
        public static readonly BindableProperty ActiveFillProperty =
            BindableProperty.Create(nameof(ActiveFill), typeof(Brush), typeof(SliderDividerStyle), null);

        /// <summary>Identifies the <see cref="InactiveFill"/> bindable property.</summary>
        public static readonly BindableProperty InactiveFillProperty =
            BindableProperty.Create(nameof(InactiveFill), typeof(Brush), typeof(SliderDividerStyle), null);

        /// <summary>Identifies the <see cref="ActiveStroke"/> bindable property.</summary>
        public static readonly BindableProperty ActiveStrokeProperty =
            BindableProperty.Create(nameof(ActiveStroke), typeof(Brush), typeof(SliderDividerStyle), null);

        /// <summary>Identifies the <see cref="InactiveStroke"/> bindable property.</summary>
        public static readonly BindableProperty InactiveStrokeProperty =
            BindableProperty.Create(nameof(InactiveStroke), typeof(Brush), typeof(SliderDividerStyle), null);

        /// <summary>Identifies the <see cref="ActiveRadius"/> bindable property.</summary>
        public static readonly BindableProperty ActiveRadiusProperty =
            BindableProperty.Create(nameof(ActiveRadius), typeof(double), typeof(SliderDividerStyle), 0d);

        /// <summary>Identifies the <see cref="InactiveRadius"/> bindable property.</summary>
        public static readonly BindableProperty InactiveRadiusProperty =
            BindableProperty.Create(nameof(InactiveRadius), typeof(double), typeof(SliderDividerStyle), 0d);

        /// <summary>Identifies the <see cref="ActiveStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty ActiveStrokeThicknessProperty =
            BindableProperty.Create(nameof(ActiveStrokeThickness), typeof(double), typeof(SliderDividerStyle), 0d);

        /// <summary>Identifies the <see cref="InactiveStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty InactiveStrokeThicknessProperty =
            BindableProperty.Create(nameof(InactiveStrokeThickness), typeof(double), typeof(SliderDividerStyle), 0d);

        /// <summary>Gets or sets the fill of the dots on the active track.</summary>
        public Brush ActiveFill
        {
            get => (Brush)this.GetValue(ActiveFillProperty);
            set => this.SetValue(ActiveFillProperty, value);
        }

        /// <summary>Gets or sets the fill of the other dots.</summary>
        public Brush InactiveFill
        {
            get => (Brush)this.GetValue(InactiveFillProperty);
            set => this.SetValue(InactiveFillProperty, value);
        }

        /// <summary>Gets or sets the outline of the dots on the active track.</summary>
        public Brush ActiveStroke
        {
            get => (Brush)this.GetValue(ActiveStrokeProperty);
            set => this.SetValue(ActiveStrokeProperty, value);
        }

        /// <summary>Gets or sets the outline of the other dots.</summary>
        public Brush InactiveStroke
        {
            get => (Brush)this.GetValue(InactiveStrokeProperty);
            set => this.SetValue(InactiveStrokeProperty, value);
        }

        /// <summary>Gets or sets the radius of the dots on the active track.</summary>
        public double ActiveRadius
        {
            get => (double)this.GetValue(ActiveRadiusProperty);
            set => this.SetValue(ActiveRadiusProperty, value);
        }

        /// <summary>Gets or sets the radius of the other dots.</summary>
        public double InactiveRadius
        {
            get => (double)this.GetValue(InactiveRadiusProperty);
            set => this.SetValue(InactiveRadiusProperty, value);
        }

        /// <summary>Gets or sets the outline width of the dots on the active track.</summary>
        public double ActiveStrokeThickness
        {
            get => (double)this.GetValue(ActiveStrokeThicknessProperty);
            set => this.SetValue(ActiveStrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the outline width of the other dots.</summary>
        public double InactiveStrokeThickness
        {
            get => (double)this.GetValue(InactiveStrokeThicknessProperty);
            set => this.SetValue(InactiveStrokeThicknessProperty, value);
        }
    }

    /// <summary>
    /// The look of a slider's labels.
    /// </summary>
    public class SliderLabelStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="ActiveTextColor"/> bindable property.</summary>
        public static readonly BindableProperty ActiveTextColorProperty =
            BindableProperty.Create(nameof(ActiveTextColor), typeof(Color), typeof(SliderLabelStyle), null);

        /// <summary>Identifies the <see cref="InactiveTextColor"/> bindable property.</summary>
        public static readonly BindableProperty InactiveTextColorProperty =
            BindableProperty.Create(nameof(InactiveTextColor), typeof(Color), typeof(SliderLabelStyle), null);

        /// <summary>Identifies the <see cref="ActiveFontSize"/> bindable property.</summary>
        public static readonly BindableProperty ActiveFontSizeProperty =
            BindableProperty.Create(nameof(ActiveFontSize), typeof(double), typeof(SliderLabelStyle), 14d);

        /// <summary>Identifies the <see cref="InactiveFontSize"/> bindable property.</summary>
        public static readonly BindableProperty InactiveFontSizeProperty =
            BindableProperty.Create(nameof(InactiveFontSize), typeof(double), typeof(SliderLabelStyle), 14d);

        /// <summary>Identifies the <see cref="Offset"/> bindable property.</summary>
        public static readonly BindableProperty OffsetProperty =
            BindableProperty.Create(nameof(Offset), typeof(double), typeof(SliderLabelStyle), 0d);

        /// <summary>Gets or sets the colour of the labels in the selected range.</summary>
        public Color ActiveTextColor
        {
            get => (Color)this.GetValue(ActiveTextColorProperty);
            set => this.SetValue(ActiveTextColorProperty, value);
        }

        /// <summary>Gets or sets the colour of the other labels.</summary>
        public Color InactiveTextColor
        {
            get => (Color)this.GetValue(InactiveTextColorProperty);
            set => this.SetValue(InactiveTextColorProperty, value);
        }

        /// <summary>Gets or sets the font size of the labels in the selected range.</summary>
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double ActiveFontSize
        {
            get => (double)this.GetValue(ActiveFontSizeProperty);
            set => this.SetValue(ActiveFontSizeProperty, value);
        }

        /// <summary>Gets or sets the font size of the other labels.</summary>
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double InactiveFontSize
        {
            get => (double)this.GetValue(InactiveFontSizeProperty);
            set => this.SetValue(InactiveFontSizeProperty, value);
        }

        /// <summary>Gets or sets the gap between the track and the labels.</summary>
        public double Offset
        {
            get => (double)this.GetValue(OffsetProperty);
            set => this.SetValue(OffsetProperty, value);
        }
    }
}
