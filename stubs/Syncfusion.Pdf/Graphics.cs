// Stand-in for Syncfusion.Pdf: the colours, brushes and pens that PDF grids are drawn with, and
// the start of a page's layout.
using PdfSharp.Drawing;
using DrawingColor = Syncfusion.Drawing.Color;

namespace Syncfusion.Pdf.Graphics
{
    /// <summary>
    /// A colour.
    /// </summary>
    public readonly struct PdfColor
    {
        private readonly DrawingColor color;

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfColor"/> struct.
        /// </summary>
        /// <param name="color">The colour.</param>
        public PdfColor(DrawingColor color)
        {
            this.color = color;
        }

        /// <summary>Gets the PDFsharp colour.</summary>
        /// <returns>The colour.</returns>
        internal XColor ToXColor() => XColor.FromArgb(this.color.A, this.color.R, this.color.G, this.color.B);
    }

    /// <summary>
    /// What an area is filled with.
    /// </summary>
    public abstract class PdfBrush
    {
        /// <summary>Gets the PDFsharp brush.</summary>
        /// <returns>The brush.</returns>
        internal abstract XBrush ToXBrush();
    }

    /// <summary>
    /// A brush of one colour.
    /// </summary>
    public class PdfSolidBrush : PdfBrush
    {
        private readonly PdfColor color;

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfSolidBrush"/> class.
        /// </summary>
        /// <param name="color">The colour.</param>
        public PdfSolidBrush(PdfColor color)
        {
            this.color = color;
        }

        /// <inheritdoc/>
        internal override XBrush ToXBrush() => new XSolidBrush(this.color.ToXColor());
    }

    /// <summary>
    /// A line's colour and width.
    /// </summary>
    public class PdfPen
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PdfPen"/> class.
        /// </summary>
        /// <param name="color">The colour.</param>
        /// <param name="width">The width in points.</param>
        public PdfPen(PdfColor color, float width = 0.5f)
        {
            this.Color = color;
            this.Width = width;
        }

        /// <summary>Gets the colour.</summary>
        public PdfColor Color { get; }

        /// <summary>Gets the width in points.</summary>
        public float Width { get; }
    }

    /// <summary>
    /// Tells that a page's layout starts.
    /// </summary>
    public class BeginPageLayoutEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BeginPageLayoutEventArgs"/> class.
        /// </summary>
        /// <param name="page">The page.</param>
        public BeginPageLayoutEventArgs(PdfPage page)
        {
            this.Page = page;
        }

        /// <summary>Gets the page.</summary>
        public PdfPage Page { get; }
    }
}
