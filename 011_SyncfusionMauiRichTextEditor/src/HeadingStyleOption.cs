namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Plain data holder for one toolbar heading choice; DisplayName defaults to empty so ToString
    /// never returns null even before a label is assigned.
    /// </summary>
    internal class HeadingStyleOption
    {
        /// <summary>
        /// Gets or sets the display name of the heading style.
        /// </summary>
        public string DisplayName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the paragraph format value associated with the heading style.
        /// </summary>
        internal RichTextEditorParagraphFormat Value { get; set; }

        /// <summary>
        /// Gets or sets the heading level (e.g., H1, H2, etc.).
        /// </summary>
        internal int Level { get; set; }

        /// <summary>
        /// Returns the display name of the heading style.
        /// </summary>
        public override string ToString()
        {
            // List controls call ToString to render items, so this label is what users see.
            return this.DisplayName;
        }
    }
}
