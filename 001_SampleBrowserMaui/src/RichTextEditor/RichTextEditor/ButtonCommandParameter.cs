namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    /// <summary>
    /// Hands a command the two views it reads: in the notes sample, the title entry and the
    /// content editor.
    /// </summary>
    public class ButtonCommandParameter
    {
        /// <summary>
        /// Gets or sets the first view.
        /// </summary>
        public object? Reference1 { get; set; }

        /// <summary>
        /// Gets or sets the second view.
        /// </summary>
        public object? Reference2 { get; set; }
    }
}
