using Font = Microsoft.Maui.Font;
using ITextElement = Syncfusion.Maui.Graphics.Internals.ITextElement;

namespace Syncfusion.Maui.RadialMenu
{
    /// <summary>
    /// A text with the font and colour it is measured and drawn in.
    /// </summary>
    internal sealed class TextProperties : ITextElement
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        internal string Text { get; set; } = string.Empty;

        /// <inheritdoc/>
        public double FontSize { get; set; }

        /// <inheritdoc/>
        public Color TextColor { get; set; } = Colors.Black;

        /// <inheritdoc/>
        public FontAttributes FontAttributes { get; set; }

        /// <inheritdoc/>
        public string FontFamily { get; set; } = string.Empty;

        /// <inheritdoc/>
        public bool FontAutoScalingEnabled { get; set; }

        /// <inheritdoc/>
        public Font Font => Font.OfSize(this.FontFamily, this.FontSize, (this.FontAttributes & FontAttributes.Bold) != 0 ? FontWeight.Bold : FontWeight.Regular, (this.FontAttributes & FontAttributes.Italic) != 0 ? FontSlant.Italic : FontSlant.Default, this.FontAutoScalingEnabled);

        /// <inheritdoc/>
        public double FontSizeDefaultValueCreator() => 14d;

        /// <inheritdoc/>
        public void OnFontAttributesChanged(FontAttributes oldValue, FontAttributes newValue)
        {
        }

        /// <inheritdoc/>
        public void OnFontFamilyChanged(string? oldValue, string? newValue)
        {
        }

        /// <inheritdoc/>
        public void OnFontSizeChanged(double oldValue, double newValue)
        {
        }

        /// <inheritdoc/>
        public void OnFontChanged(Font oldValue, Font newValue)
        {
        }

        /// <inheritdoc/>
        public void OnFontAutoScalingEnabledChanged(bool oldValue, bool newValue)
        {
        }
    }
}
