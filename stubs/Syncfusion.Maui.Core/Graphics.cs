// Stand-in for Syncfusion.Maui.Core's drawing helpers: text elements and their font properties,
// text measuring and drawing on a canvas. There is no renderer here: text is measured from its
// length and font size, and drawn through the canvas given.
using Font = Microsoft.Maui.Font;

namespace Syncfusion.Maui.Graphics.Internals
{
    /// <summary>
    /// An element that carries a font and a text colour.
    /// </summary>
    public interface ITextElement
    {
        /// <summary>Gets the element's font.</summary>
        Font Font { get; }

        /// <summary>Gets or sets the font's attributes.</summary>
        FontAttributes FontAttributes { get; set; }

        /// <summary>Gets or sets the font's family.</summary>
        string FontFamily { get; set; }

        /// <summary>Gets or sets the font's size.</summary>
        double FontSize { get; set; }

        /// <summary>Gets or sets the text colour.</summary>
        Color TextColor { get; set; }

        /// <summary>Gets or sets a value indicating whether the font follows the system's text scaling.</summary>
        bool FontAutoScalingEnabled { get; set; }

        /// <summary>Gives the font size when none is set.</summary>
        /// <returns>The default font size.</returns>
        double FontSizeDefaultValueCreator();

        /// <summary>Called when the font's attributes change.</summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        void OnFontAttributesChanged(FontAttributes oldValue, FontAttributes newValue);

        /// <summary>Called when the font's family changes.</summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        void OnFontFamilyChanged(string? oldValue, string? newValue);

        /// <summary>Called when the font's size changes.</summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        void OnFontSizeChanged(double oldValue, double newValue);

        /// <summary>Called when the font changes.</summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        void OnFontChanged(Font oldValue, Font newValue);

        /// <summary>Called when font scaling is turned on or off.</summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        void OnFontAutoScalingEnabledChanged(bool oldValue, bool newValue);
    }

    /// <summary>
    /// The font properties that text elements share; a change updates the element's font and
    /// tells the element.
    /// </summary>
    public static class FontElement
    {
        /// <summary>The font, made from the other font properties.</summary>
        public static readonly BindableProperty FontProperty =
            BindableProperty.Create("Font", typeof(Font), typeof(ITextElement), default(Font), propertyChanged: (bindable, oldValue, newValue) =>
                ((ITextElement)bindable).OnFontChanged((Font)oldValue, (Font)newValue));

        /// <summary>The font's family.</summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create("FontFamily", typeof(string), typeof(ITextElement), null, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ITextElement)bindable).OnFontFamilyChanged((string?)oldValue, (string?)newValue);
                UpdateFont(bindable);
            });

        /// <summary>The font's size.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create("FontSize", typeof(double), typeof(ITextElement), 0d, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ITextElement)bindable).OnFontSizeChanged((double)oldValue, (double)newValue);
                UpdateFont(bindable);
            }, defaultValueCreator: bindable => ((ITextElement)bindable).FontSizeDefaultValueCreator());

        /// <summary>The font's attributes.</summary>
        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create("FontAttributes", typeof(FontAttributes), typeof(ITextElement), FontAttributes.None, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ITextElement)bindable).OnFontAttributesChanged((FontAttributes)oldValue, (FontAttributes)newValue);
                UpdateFont(bindable);
            });

        /// <summary>Whether the font follows the system's text scaling.</summary>
        public static readonly BindableProperty FontAutoScalingEnabledProperty =
            BindableProperty.Create("FontAutoScalingEnabled", typeof(bool), typeof(ITextElement), true, propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ITextElement)bindable).OnFontAutoScalingEnabledChanged((bool)oldValue, (bool)newValue);
                UpdateFont(bindable);
            });

        private static void UpdateFont(BindableObject bindable)
        {
            var element = (ITextElement)bindable;
            var weight = (element.FontAttributes & FontAttributes.Bold) != 0 ? FontWeight.Bold : FontWeight.Regular;
            var font = Font.OfSize(element.FontFamily, element.FontSize, weight, (element.FontAttributes & FontAttributes.Italic) != 0 ? FontSlant.Italic : FontSlant.Default, element.FontAutoScalingEnabled);
            bindable.SetValue(FontProperty, font);
        }
    }

    /// <summary>
    /// Measures text without a renderer: each character takes half the font size in width, and
    /// each line 1.2 times the font size in height.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Measures text in a font size.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="fontSize">The font size.</param>
        /// <returns>The text's size.</returns>
        public static Size Measure(this string text, double fontSize)
        {
            return Measure(text, (float)fontSize, FontAttributes.None, string.Empty);
        }

        /// <summary>
        /// Measures text in a text element's font.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="textElement">The element whose font is used.</param>
        /// <returns>The text's size.</returns>
        public static Size Measure(this string text, ITextElement textElement)
        {
            return Measure(text, (float)textElement.FontSize, textElement.FontAttributes, textElement.FontFamily);
        }

        /// <summary>
        /// Measures text in a font.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="fontSize">The font size.</param>
        /// <param name="attributes">The font's attributes.</param>
        /// <param name="fontFamily">The font's family.</param>
        /// <returns>The text's size.</returns>
        public static Size Measure(this string text, float fontSize, FontAttributes attributes, string? fontFamily)
        {
            if (string.IsNullOrEmpty(text))
            {
                return Size.Zero;
            }

            var lines = text.Split('\n');
            var widest = lines.Max(line => line.Length);
            var width = widest * fontSize * ((attributes & FontAttributes.Bold) != 0 ? 0.55 : 0.5);
            return new Size(width, lines.Length * fontSize * 1.2);
        }
    }

    /// <summary>
    /// Draws text on a canvas in a text element's font and colour.
    /// </summary>
    public static class CanvasExtensions
    {
        /// <summary>
        /// Draws text in a rectangle, aligned as given.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="text">The text.</param>
        /// <param name="rect">The rectangle.</param>
        /// <param name="horizontalAlignment">The horizontal alignment.</param>
        /// <param name="verticalAlignment">The vertical alignment.</param>
        /// <param name="textElement">The element whose font and colour are used.</param>
        /// <param name="lineBreakMode">How lines break.</param>
        /// <param name="fontManager">Unused here: there is no platform font manager.</param>
        public static void DrawText(this ICanvas canvas, string text, Rect rect, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment, ITextElement textElement, LineBreakMode lineBreakMode = LineBreakMode.WordWrap, object? fontManager = null)
        {
            canvas.FontSize = (float)textElement.FontSize;
            canvas.FontColor = textElement.TextColor;
            canvas.Font = new Microsoft.Maui.Graphics.Font(textElement.FontFamily, (textElement.FontAttributes & FontAttributes.Bold) != 0 ? 700 : 400);
            canvas.DrawString(text, (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height, horizontalAlignment, verticalAlignment, lineBreakMode == LineBreakMode.WordWrap ? TextFlow.OverflowBounds : TextFlow.ClipBounds);
        }

        /// <summary>
        /// Draws text at a point.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="text">The text.</param>
        /// <param name="x">The left.</param>
        /// <param name="y">The top.</param>
        /// <param name="textElement">The element whose font and colour are used.</param>
        public static void DrawText(this ICanvas canvas, string text, float x, float y, ITextElement textElement)
        {
            var size = text.Measure(textElement);
            canvas.DrawText(text, new Rect(x, y, size.Width, size.Height), HorizontalAlignment.Left, VerticalAlignment.Top, textElement);
        }
    }
}
