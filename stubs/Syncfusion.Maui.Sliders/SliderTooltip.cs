// Stand-in for Syncfusion.Maui.Sliders: a slider's tooltip. It keeps the format and look of the
// value it shows; nothing is drawn.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// The tooltip that shows a thumb's value, formatted, while the thumb is dragged or always.
    /// </summary>
    public class SliderTooltip : BindableObject
    {
        /// <summary>Identifies the <see cref="NumberFormat"/> bindable property.</summary>
        public static readonly BindableProperty NumberFormatProperty =
            BindableProperty.Create(nameof(NumberFormat), typeof(string), typeof(SliderTooltip), string.Empty);

        /// <summary>Identifies the <see cref="DateFormat"/> bindable property.</summary>
        public static readonly BindableProperty DateFormatProperty =
            BindableProperty.Create(nameof(DateFormat), typeof(string), typeof(SliderTooltip), string.Empty);

        /// <summary>Identifies the <see cref="ShowAlways"/> bindable property.</summary>
        public static readonly BindableProperty ShowAlwaysProperty =
            BindableProperty.Create(nameof(ShowAlways), typeof(bool), typeof(SliderTooltip), false);

        /// <summary>Identifies the <see cref="Position"/> bindable property.</summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(SliderTooltipPosition), typeof(SliderTooltip), SliderTooltipPosition.Left);

        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(SliderTooltip), null);

        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SliderTooltip), null);

        /// <summary>Gets or sets the format of a number shown, such as "#0".</summary>
        public string NumberFormat
        {
            get => (string)this.GetValue(NumberFormatProperty);
            set => this.SetValue(NumberFormatProperty, value);
        }

        /// <summary>Gets or sets the format of a date shown, such as "MMM yyyy".</summary>
        public string DateFormat
        {
            get => (string)this.GetValue(DateFormatProperty);
            set => this.SetValue(DateFormatProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the tooltip shows when no thumb is dragged.</summary>
        public bool ShowAlways
        {
            get => (bool)this.GetValue(ShowAlwaysProperty);
            set => this.SetValue(ShowAlwaysProperty, value);
        }

        /// <summary>Gets or sets the side of a vertical slider the tooltip shows on.</summary>
        public SliderTooltipPosition Position
        {
            get => (SliderTooltipPosition)this.GetValue(PositionProperty);
            set => this.SetValue(PositionProperty, value);
        }

        /// <summary>Gets or sets the tooltip's fill.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }

        /// <summary>Gets or sets the colour of the tooltip's text.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }
    }
}
