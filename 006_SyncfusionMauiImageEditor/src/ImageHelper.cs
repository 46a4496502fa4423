namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Text helpers of the image editor.
    /// </summary>
    internal static class ImageHelper
    {
        /// <summary>
        /// The largest font size of a toolbar caption, so the caption fits under its icon.
        /// </summary>
        private const double ToolbarTextFontSize = 12d;

        /// <summary>
        /// Gets the font size a text is drawn in.
        /// </summary>
        /// <param name="fontSize">The font size of the text's style.</param>
        /// <param name="isToolbarText">Whether the text is a toolbar caption, which never exceeds 12.</param>
        /// <returns>The font size.</returns>
        internal static double GetTextFontSize(double fontSize, bool isToolbarText)
        {
            return isToolbarText ? Math.Min(fontSize, ToolbarTextFontSize) : fontSize;
        }

        /// <summary>
        /// Gets a copy of a text style in another font size, so drawing never changes the style
        /// that the user set.
        /// </summary>
        /// <param name="textStyle">The style to copy.</param>
        /// <param name="fontSize">The font size of the copy.</param>
        /// <returns>The copy, or null when there is no style.</returns>
        internal static ImageEditorTextStyle? GetTextStyle(ImageEditorTextStyle? textStyle, float fontSize)
        {
            if (textStyle == null)
            {
                return null;
            }

            return new ImageEditorTextStyle()
            {
                TextColor = textStyle.TextColor,
                FontFamily = textStyle.FontFamily,
                FontAttributes = textStyle.FontAttributes,
                FontSize = fontSize,
            };
        }
    }
}
