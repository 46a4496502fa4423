namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Represents an available font style in the RichTextEditor font settings view.
    /// </summary>
    public class RichTextEditorFontStyle
    {
        /// <summary>
        /// Gets or sets the display text of the font style.
        /// </summary>
        public string DisplayText { get; set; }

        /// <summary>
        /// Gets or sets the font file name of the font style.
        /// </summary>
        public string FontFileName { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextEditorFontStyle"/> class.
        /// </summary>
        /// <param name="displayText">display text</param>
        /// <param name="fontFileName">font file name</param>
        public RichTextEditorFontStyle(string displayText, string fontFileName)
        {
            // Both values are stored exactly as passed, with no trimming or null checks, so any
            // meaning for an empty display text or file name is left to callers.
            DisplayText = displayText;
            FontFileName = fontFileName;
        }
    }
}
