using System;

namespace Syncfusion.Maui.MarkdownViewer
{
    /// <summary>
    /// It holds data for the Hyperlink Clicked event
    /// </summary>
    public sealed class MarkdownHyperlinkClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets string value which holds the url value
        /// </summary>
        public string Url { get; internal set; }

        /// <summary>
        /// Gets or sets value that indicates whether the navigation should be cancelled.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkdownHyperlinkClickedEventArgs"/> class.
        /// </summary>
        /// <param name="url">The url of the clicked hyperlink.</param>
        /// <param name="cancel">Whether the navigation should be cancelled.</param>
        public MarkdownHyperlinkClickedEventArgs(string url,bool cancel)
        {
            // The event arguments are built with the clicked URL and an initial cancel flag. A
            // handler sets Cancel to true to stop the navigation.
            Url = url;
            Cancel=cancel;
        }
    }
}
