// Stand-in for Syncfusion.Maui.Charts: the look of axes, lines, ticks, markers and data labels. They
// keep what the samples set; nothing is drawn.
namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// The shape of a marker.
    /// </summary>
    public enum ShapeType
    {
        /// <summary>A circle.</summary>
        Circle,

        /// <summary>A horizontal line.</summary>
        HorizontalLine,
    }

    /// <summary>
    /// An axis title.
    /// </summary>
    public class ChartAxisTitle : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Text"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ChartAxisTitle), null);

        /// <summary>
        /// Identifies the <see cref="Margin"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MarginProperty =
            BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(ChartAxisTitle), Thickness.Zero);

        /// <summary>
        /// Identifies the <see cref="FontSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ChartAxisTitle), 12d);

        /// <summary>
        /// Gets or sets the title's text.
        /// </summary>
        public string? Text
        {
            get => (string?)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>
        /// Gets or sets the space around the title.
        /// </summary>
        public Thickness Margin
        {
            get => (Thickness)this.GetValue(MarginProperty);
            set => this.SetValue(MarginProperty, value);
        }

        /// <summary>
        /// Gets or sets the text's size.
        /// </summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }
    }

    /// <summary>
    /// The look of an axis' labels.
    /// </summary>
    public class ChartAxisLabelStyle : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="LabelFormat"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelFormatProperty =
            BindableProperty.Create(nameof(LabelFormat), typeof(string), typeof(ChartAxisLabelStyle), null);

        /// <summary>
        /// Identifies the <see cref="LabelAlignment"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelAlignmentProperty =
            BindableProperty.Create(nameof(LabelAlignment), typeof(ChartAxisLabelAlignment), typeof(ChartAxisLabelStyle), ChartAxisLabelAlignment.Center);

        /// <summary>
        /// Gets or sets the format of a label's value, such as "0'M".
        /// </summary>
        public string? LabelFormat
        {
            get => (string?)this.GetValue(LabelFormatProperty);
            set => this.SetValue(LabelFormatProperty, value);
        }

        /// <summary>
        /// Gets or sets where a label stands against its tick.
        /// </summary>
        public ChartAxisLabelAlignment LabelAlignment
        {
            get => (ChartAxisLabelAlignment)this.GetValue(LabelAlignmentProperty);
            set => this.SetValue(LabelAlignmentProperty, value);
        }
    }

    /// <summary>
    /// The look of a line: an axis line, a grid line or the trackball line.
    /// </summary>
    public class ChartLineStyle : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Stroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(ChartLineStyle), null);

        /// <summary>
        /// Identifies the <see cref="StrokeWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(ChartLineStyle), 1d);

        /// <summary>
        /// Gets or sets the line's brush.
        /// </summary>
        public Brush? Stroke
        {
            get => (Brush?)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>
        /// Gets or sets the line's width.
        /// </summary>
        public double StrokeWidth
        {
            get => (double)this.GetValue(StrokeWidthProperty);
            set => this.SetValue(StrokeWidthProperty, value);
        }
    }

    /// <summary>
    /// The look of an axis' ticks.
    /// </summary>
    public class ChartAxisTickStyle : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="TickSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TickSizeProperty =
            BindableProperty.Create(nameof(TickSize), typeof(double), typeof(ChartAxisTickStyle), 8d);

        /// <summary>
        /// Identifies the <see cref="StrokeWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(ChartAxisTickStyle), 1d);

        /// <summary>
        /// Gets or sets the ticks' length.
        /// </summary>
        public double TickSize
        {
            get => (double)this.GetValue(TickSizeProperty);
            set => this.SetValue(TickSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the ticks' width.
        /// </summary>
        public double StrokeWidth
        {
            get => (double)this.GetValue(StrokeWidthProperty);
            set => this.SetValue(StrokeWidthProperty, value);
        }
    }

    /// <summary>
    /// The look of the markers at a series' points.
    /// </summary>
    public class ChartMarkerSettings : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Type"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TypeProperty =
            BindableProperty.Create(nameof(Type), typeof(ShapeType), typeof(ChartMarkerSettings), ShapeType.Circle);

        /// <summary>
        /// Identifies the <see cref="Width"/> bindable property.
        /// </summary>
        public static readonly BindableProperty WidthProperty =
            BindableProperty.Create(nameof(Width), typeof(double), typeof(ChartMarkerSettings), 8d);

        /// <summary>
        /// Identifies the <see cref="Height"/> bindable property.
        /// </summary>
        public static readonly BindableProperty HeightProperty =
            BindableProperty.Create(nameof(Height), typeof(double), typeof(ChartMarkerSettings), 8d);

        /// <summary>
        /// Identifies the <see cref="Fill"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(ChartMarkerSettings), null);

        /// <summary>
        /// Identifies the <see cref="Stroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(ChartMarkerSettings), null);

        /// <summary>
        /// Identifies the <see cref="StrokeWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(ChartMarkerSettings), 1d);

        /// <summary>
        /// Gets or sets the marker's shape.
        /// </summary>
        public ShapeType Type
        {
            get => (ShapeType)this.GetValue(TypeProperty);
            set => this.SetValue(TypeProperty, value);
        }

        /// <summary>
        /// Gets or sets the marker's width.
        /// </summary>
        public double Width
        {
            get => (double)this.GetValue(WidthProperty);
            set => this.SetValue(WidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the marker's height.
        /// </summary>
        public double Height
        {
            get => (double)this.GetValue(HeightProperty);
            set => this.SetValue(HeightProperty, value);
        }

        /// <summary>
        /// Gets or sets the marker's fill.
        /// </summary>
        public Brush? Fill
        {
            get => (Brush?)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }

        /// <summary>
        /// Gets or sets the marker's outline.
        /// </summary>
        public Brush? Stroke
        {
            get => (Brush?)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>
        /// Gets or sets the outline's width.
        /// </summary>
        public double StrokeWidth
        {
            get => (double)this.GetValue(StrokeWidthProperty);
            set => this.SetValue(StrokeWidthProperty, value);
        }
    }

    /// <summary>
    /// The look of data labels.
    /// </summary>
    public class ChartDataLabelStyle : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="LabelFormat"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelFormatProperty =
            BindableProperty.Create(nameof(LabelFormat), typeof(string), typeof(ChartDataLabelStyle), null);

        /// <summary>
        /// Gets or sets the format of a label's value, such as "0'%".
        /// </summary>
        public string? LabelFormat
        {
            get => (string?)this.GetValue(LabelFormatProperty);
            set => this.SetValue(LabelFormatProperty, value);
        }
    }

    /// <summary>
    /// The data labels of a circular series.
    /// </summary>
    public class CircularDataLabelSettings : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="LabelStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LabelStyleProperty =
            BindableProperty.Create(nameof(LabelStyle), typeof(ChartDataLabelStyle), typeof(CircularDataLabelSettings), null);

        /// <summary>
        /// Gets or sets the labels' look.
        /// </summary>
        public ChartDataLabelStyle? LabelStyle
        {
            get => (ChartDataLabelStyle?)this.GetValue(LabelStyleProperty);
            set => this.SetValue(LabelStyleProperty, value);
        }
    }
}
