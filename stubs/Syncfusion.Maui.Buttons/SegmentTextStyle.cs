// Stand-in for Syncfusion.Maui.Buttons: the text style of a segmented control's segments.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// The font of a segmented control's segments.
    /// </summary>
    public class SegmentTextStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SegmentTextStyle), 14d);

        /// <summary>Identifies the <see cref="FontFamily"/> bindable property.</summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SegmentTextStyle), null);

        /// <summary>Gets or sets the font's size.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }

        /// <summary>Gets or sets the font's family.</summary>
        public string FontFamily
        {
            get => (string)this.GetValue(FontFamilyProperty);
            set => this.SetValue(FontFamilyProperty, value);
        }
    }
}
