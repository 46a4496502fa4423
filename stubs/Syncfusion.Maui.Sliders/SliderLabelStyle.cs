// Stand-in for Syncfusion.Maui.Sliders: the look of a slider's labels, kept as set; nothing is drawn.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// The look of the labels of a slider's track.
    /// </summary>
    public class SliderLabelStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="ActiveFontSize"/> bindable property.</summary>
        public static readonly BindableProperty ActiveFontSizeProperty =
            BindableProperty.Create(nameof(ActiveFontSize), typeof(double), typeof(SliderLabelStyle), 14d);

        /// <summary>Identifies the <see cref="InactiveFontSize"/> bindable property.</summary>
        public static readonly BindableProperty InactiveFontSizeProperty =
            BindableProperty.Create(nameof(InactiveFontSize), typeof(double), typeof(SliderLabelStyle), 14d);

        /// <summary>Identifies the <see cref="ActiveTextColor"/> bindable property.</summary>
        public static readonly BindableProperty ActiveTextColorProperty =
            BindableProperty.Create(nameof(ActiveTextColor), typeof(Color), typeof(SliderLabelStyle), null);

        /// <summary>Identifies the <see cref="InactiveTextColor"/> bindable property.</summary>
        public static readonly BindableProperty InactiveTextColorProperty =
            BindableProperty.Create(nameof(InactiveTextColor), typeof(Color), typeof(SliderLabelStyle), null);

        /// <summary>Gets or sets the font size of the labels on the track's active side.</summary>
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double ActiveFontSize
        {
            get => (double)this.GetValue(ActiveFontSizeProperty);
            set => this.SetValue(ActiveFontSizeProperty, value);
        }

        /// <summary>Gets or sets the font size of the labels on the track's inactive side.</summary>
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double InactiveFontSize
        {
            get => (double)this.GetValue(InactiveFontSizeProperty);
            set => this.SetValue(InactiveFontSizeProperty, value);
        }

        /// <summary>Gets or sets the text colour of the labels on the track's active side.</summary>
        public Color? ActiveTextColor
        {
            get => (Color?)this.GetValue(ActiveTextColorProperty);
            set => this.SetValue(ActiveTextColorProperty, value);
        }

        /// <summary>Gets or sets the text colour of the labels on the track's inactive side.</summary>
        public Color? InactiveTextColor
        {
            get => (Color?)this.GetValue(InactiveTextColorProperty);
            set => this.SetValue(InactiveTextColorProperty, value);
        }
    }
}
