/*
 * Provides a bindable text style that stores a colour and the standard font settings for text the
 * data form draws. TextColor is the only public property and defaults to black. The font values
 * live in the shared FontElement bindable properties and are reached only through the explicit
 * ITextElement members, so callers read them through that interface.
 */
using Syncfusion.Maui.Graphics.Internals;
using ITextElement = Syncfusion.Maui.Graphics.Internals.ITextElement;
using Font = Microsoft.Maui.Font;

namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// The font and colour of a text that the data form draws, such as a group's header.
    /// </summary>
    public class DataFormTextStyle : Element, ITextElement
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="TextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(DataFormTextStyle), Colors.Black);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the text colour.
        /// </summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        Font ITextElement.Font => (Font)this.GetValue(FontElement.FontProperty);

        /// <summary>
        /// Each font member maps straight onto the matching FontElement property on this element,
        /// so setting one through the interface is the same as setting that bindable property.
        /// </summary>
        FontAttributes ITextElement.FontAttributes
        {
            get => (FontAttributes)this.GetValue(FontElement.FontAttributesProperty);
            set => this.SetValue(FontElement.FontAttributesProperty, value);
        }

        string ITextElement.FontFamily
        {
            get => (string)this.GetValue(FontElement.FontFamilyProperty);
            set => this.SetValue(FontElement.FontFamilyProperty, value);
        }

        double ITextElement.FontSize
        {
            get => (double)this.GetValue(FontElement.FontSizeProperty);
            set => this.SetValue(FontElement.FontSizeProperty, value);
        }

        bool ITextElement.FontAutoScalingEnabled
        {
            get => (bool)this.GetValue(FontElement.FontAutoScalingEnabledProperty);
            set => this.SetValue(FontElement.FontAutoScalingEnabledProperty, value);
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Gives 14 as the font size when none is set.
        /// </summary>
        double ITextElement.FontSizeDefaultValueCreator() => 14d;

        /// <summary>
        /// The font change callbacks do nothing, so a font change only updates the stored value; no
        /// re-measure or redraw is started from here.
        /// </summary>
        void ITextElement.OnFontAttributesChanged(FontAttributes oldValue, FontAttributes newValue)
        {
        }

        void ITextElement.OnFontFamilyChanged(string? oldValue, string? newValue)
        {
        }

        void ITextElement.OnFontSizeChanged(double oldValue, double newValue)
        {
        }

        void ITextElement.OnFontChanged(Font oldValue, Font newValue)
        {
        }

        void ITextElement.OnFontAutoScalingEnabledChanged(bool oldValue, bool newValue)
        {
        }

        #endregion
    }
}
