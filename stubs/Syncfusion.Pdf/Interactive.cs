// Stand-in for Syncfusion.Pdf: a check box form field, kept with its page and bounds; the document
// draws it when saved.
using Syncfusion.Drawing;
using PointF = Syncfusion.Drawing.PointF;
using RectangleF = Syncfusion.Drawing.RectangleF;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Interactive
{
    /// <summary>
    /// How a check box marks its checked state.
    /// </summary>
    public enum PdfCheckBoxStyle
    {
        /// <summary>A tick.</summary>
        Check,
    }

    /// <summary>
    /// A check box form field.
    /// </summary>
    public class PdfCheckBoxField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PdfCheckBoxField"/> class.
        /// </summary>
        /// <param name="page">The page it stands on.</param>
        /// <param name="name">The field's name.</param>
        public PdfCheckBoxField(PdfPage page, string name)
        {
            this.Page = page;
            this.Name = name;
        }

        /// <summary>Gets the page it stands on.</summary>
        public PdfPage Page { get; }

        /// <summary>Gets the field's name.</summary>
        public string Name { get; }

        /// <summary>Gets or sets a value indicating whether it is checked.</summary>
        public bool Checked { get; set; }

        /// <summary>Gets or sets a value indicating whether a reader may change it.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Gets or sets where it stands on the page, in points.</summary>
        public RectangleF Bounds { get; set; }

        /// <summary>Gets or sets the colour of its border.</summary>
        public PdfColor BorderColor { get; set; }

        /// <summary>Gets or sets how it marks its checked state.</summary>
        public PdfCheckBoxStyle Style { get; set; }
    }
}
