using System;

namespace Syncfusion.Maui.RichTextEditor
{
    #region RichTextEditorTextChangedEventArgs

    /// <summary>
    /// Provides data for the <see cref="SfRichTextEditor.HtmlChanged"/> event.
    /// </summary>
    public class RichTextEditorTextChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextEditorTextChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldText">The old text before the change.</param>
        /// <param name="newText">The new text after the change.</param>
        public RichTextEditorTextChangedEventArgs(string oldText, string newText)
        {
            // Null inputs become empty strings so handlers can compare old and new text directly.
            OldText = oldText ?? string.Empty;
            NewText = newText ?? string.Empty;
        }

        /// <summary>
        /// Gets the old text before the change.
        /// </summary>
        public string OldText { get; internal set; }

        /// <summary>
        /// Gets the new text after the change.
        /// </summary>
        public string NewText { get; internal set; }
    }

    #endregion
}
