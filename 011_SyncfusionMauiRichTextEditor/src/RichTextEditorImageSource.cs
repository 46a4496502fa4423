using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// An image to insert into the editor, with its size and how it is embedded.
    /// </summary>
    public class RichTextEditorImageSource
    {
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        public ImageSource? Source { get; set; }

        /// <summary>
        /// Gets or sets the image's width; the image keeps its own size unless width and height are both above 0.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the image's height; the image keeps its own size unless width and height are both above 0.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets how the image is embedded in the document.
        /// </summary>
        public RichTextEditorImageFormat ImageFormat { get; set; }
    }
}
