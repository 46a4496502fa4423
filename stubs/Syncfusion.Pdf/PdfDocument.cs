// Stand-in for Syncfusion.Pdf: a PDF document over a PDFsharp document: its pages, its form
// fields, and saving. Text is set in the DejaVu fonts that the machine has.
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Pdf
{
    /// <summary>
    /// A PDF document.
    /// </summary>
    public class PdfDocument
    {
        static PdfDocument()
        {
            GlobalFontSettings.FontResolver ??= new DejaVuFontResolver();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfDocument"/> class, with no pages.
        /// </summary>
        public PdfDocument()
        {
            this.Pages = new PdfPageCollection(this);
        }

        /// <summary>
        /// Occurs when saving starts.
        /// </summary>
        public event EventHandler<ProgressEventArgs>? SaveProgress;

        /// <summary>Gets the pages.</summary>
        public PdfPageCollection Pages { get; }

        /// <summary>Gets the form fields.</summary>
        public PdfForm Form { get; } = new();

        /// <summary>Gets the template of the pages' headers and footers.</summary>
        public PdfDocumentTemplate Template { get; } = new();

        /// <summary>Gets the PDFsharp document.</summary>
        internal PdfSharp.Pdf.PdfDocument Document { get; } = new();

        /// <summary>
        /// Writes the document to a stream. PDFsharp writes no new form fields, so each check box
        /// field is drawn on its page as a box, with a tick when checked.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public void Save(Stream stream)
        {
            this.SaveProgress?.Invoke(this, new ProgressEventArgs());
            foreach (var field in this.Form.Fields)
            {
                using var graphics = XGraphics.FromPdfPage(field.Page.Page, XGraphicsPdfPageOptions.Append);
                var bounds = field.Bounds;
                var pen = new XPen(field.BorderColor.ToXColor(), 0.75);
                graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                if (field.Checked)
                {
                    graphics.DrawLines(pen, new[] { new XPoint(bounds.X + 2, bounds.Y + (bounds.Height / 2)), new XPoint(bounds.X + (bounds.Width / 2.5), bounds.Y + bounds.Height - 2), new XPoint(bounds.X + bounds.Width - 2, bounds.Y + 2) });
                }
            }

            this.Document.Save(stream, false);
        }

        /// <summary>
        /// Finds the DejaVu fonts of the machine for every font that PDFsharp asks for.
        /// </summary>
        private sealed class DejaVuFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) => new(bold ? "DejaVuSans-Bold.ttf" : "DejaVuSans.ttf");

            public byte[] GetFont(string faceName)
            {
                var file = Directory.EnumerateFiles("/usr/share/fonts", faceName, SearchOption.AllDirectories).FirstOrDefault()
                    ?? Directory.EnumerateFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).First();
                return File.ReadAllBytes(file);
            }
        }
    }

    /// <summary>
    /// The pages of a document.
    /// </summary>
    public class PdfPageCollection
    {
        private readonly PdfDocument document;

        private readonly List<PdfPage> pages = new();

        internal PdfPageCollection(PdfDocument document)
        {
            this.document = document;
        }

        /// <summary>Gets the number of pages.</summary>
        public int Count => this.pages.Count;

        /// <summary>Gets a page.</summary>
        /// <param name="index">The page's index.</param>
        public PdfPage this[int index] => this.pages[index];

        /// <summary>
        /// Adds an A4 page.
        /// </summary>
        /// <returns>The page.</returns>
        public PdfPage Add()
        {
            var page = new PdfPage(this.document, this.document.Document.AddPage());
            this.pages.Add(page);
            return page;
        }
    }

    /// <summary>
    /// A page of a document.
    /// </summary>
    public class PdfPage
    {
        internal PdfPage(PdfDocument document, PdfSharp.Pdf.PdfPage page)
        {
            this.Document = document;
            this.Page = page;
        }

        /// <summary>Gets the document.</summary>
        internal PdfDocument Document { get; }

        /// <summary>Gets the PDFsharp page.</summary>
        internal PdfSharp.Pdf.PdfPage Page { get; }
    }

    /// <summary>
    /// The form fields of a document.
    /// </summary>
    public class PdfForm
    {
        /// <summary>Gets the fields.</summary>
        public List<PdfCheckBoxField> Fields { get; } = new();
    }

    /// <summary>
    /// The template of a document's page headers and footers; nothing is drawn from it here.
    /// </summary>
    public class PdfDocumentTemplate
    {
    }

    /// <summary>
    /// Tells that a document is being saved.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
    }
}
