using System;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Provides data for the <see cref="SfRichTextEditor.HyperlinkClicked"/> event.
    /// </summary>
    public class RichTextEditorHyperlinkClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the display text of the hyperlink that was clicked.
        /// </summary>
        public string DisplayText { get; internal set; }

        /// <summary>
        /// Gets the URL of the hyperlink that was clicked.
        /// </summary>
        public string URL { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextEditorHyperlinkClickedEventArgs"/> class.
        /// </summary>
        /// <param name="link">The URL of the hyperlink.</param>
        /// <param name="titletext">The title text of the hyperlink.</param>
        public RichTextEditorHyperlinkClickedEventArgs(string link, string titletext)
        {
            // The values are stored as given, with no null normalisation, unlike the text change
            // arguments.
            URL = link;
            DisplayText = titletext;
        }
    }
}
