// Stand-in for Syncfusion.Pdf: a table of rows and cells that is drawn onto a document's pages
// with PDFsharp. Rows that do not fit go on to new pages (with the header rows again when asked);
// columns that do not fit the page's width either shrink to fit or, when overflow is allowed, go
// on to further pages. A cell holds a text, or a nested grid that is drawn inside it.
using PdfSharp.Drawing;
using Syncfusion.Drawing;
using PointF = Syncfusion.Drawing.PointF;
using RectangleF = Syncfusion.Drawing.RectangleF;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Grid
{
    /// <summary>
    /// A table drawn onto PDF pages.
    /// </summary>
    public class PdfGrid
    {
        private const float Margin = 40;

        private const float Padding = 3;

        private static readonly XFont Font = new("DejaVu Sans", 8);

        private static readonly PdfPen DefaultPen = new(new PdfColor(Syncfusion.Drawing.Color.FromArgb(255, 0, 0, 0)));

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfGrid"/> class.
        /// </summary>
        public PdfGrid()
        {
            this.Headers = new PdfGridRowCollection(this);
            this.Rows = new PdfGridRowCollection(this);
        }

        /// <summary>Occurs when a page's layout starts.</summary>
        public event EventHandler<BeginPageLayoutEventArgs>? BeginPageLayout;

        /// <summary>Occurs before a cell of a row (not of a header row) is drawn.</summary>
        public event EventHandler<PdfGridBeginCellLayoutEventArgs>? BeginCellLayout;

        /// <summary>Gets the columns.</summary>
        public PdfGridColumnCollection Columns { get; } = new();

        /// <summary>Gets the header rows.</summary>
        public PdfGridRowCollection Headers { get; }

        /// <summary>Gets the rows.</summary>
        public PdfGridRowCollection Rows { get; }

        /// <summary>Gets or sets a value indicating whether the header rows are drawn again on each page.</summary>
        public bool RepeatHeader { get; set; }

        /// <summary>Gets the grid's layout settings.</summary>
        public PdfGridStyle Style { get; } = new();

        /// <summary>
        /// Draws the grid onto a page, and onto pages added after it when it does not fit.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="location">Where it starts, from the top left of the page's margins.</param>
        public void Draw(PdfPage page, PointF location)
        {
            float left = Margin + location.X, top = Margin + location.Y;
            float width = (float)page.Page.Width.Point - Margin - left, bottom = (float)page.Page.Height.Point - Margin;
            var widths = this.Columns.Select(column => column.Width > 0 ? column.Width : width / this.Columns.Count).ToArray();
            if (!this.Style.AllowHorizontalOverflow && widths.Sum() > width)
            {
                var scale = width / widths.Sum();
                widths = widths.Select(columnWidth => columnWidth * scale).ToArray();
            }

            var bands = new List<(int First, int Count)>();
            for (int first = 0, count; first < widths.Length; first += count)
            {
                float used = widths[first];
                for (count = 1; first + count < widths.Length && used + widths[first + count] <= width; count++)
                {
                    used += widths[first + count];
                }

                bands.Add((first, count));
            }

            var graphics = this.StartPage(page);
            foreach (var (first, count) in bands)
            {
                if (first > 0)
                {
                    page = page.Document.Pages.Add();
                    graphics.Dispose();
                    graphics = this.StartPage(page);
                }

                var bandWidths = widths.Skip(first).Take(count).ToArray();
                var y = top;
                foreach (var header in this.Headers)
                {
                    y += this.DrawRow(graphics, header, -1, first, bandWidths, left, y);
                }

                for (var index = 0; index < this.Rows.Count; index++)
                {
                    if (y + this.Rows[index].MeasureHeight(bandWidths.Sum()) > bottom && y > top)
                    {
                        page = page.Document.Pages.Add();
                        graphics.Dispose();
                        graphics = this.StartPage(page);
                        y = top;
                        foreach (var header in this.RepeatHeader ? this.Headers : Enumerable.Empty<PdfGridRow>())
                        {
                            y += this.DrawRow(graphics, header, -1, first, bandWidths, left, y);
                        }
                    }

                    y += this.DrawRow(graphics, this.Rows[index], index, first, bandWidths, left, y);
                }
            }

            graphics.Dispose();
        }

        /// <summary>Gets the height of the header rows and rows, drawn at a width.</summary>
        internal float MeasureHeight(float width) => this.Headers.Concat(this.Rows).Sum(row => row.MeasureHeight(width));

        private XGraphics StartPage(PdfPage page)
        {
            this.BeginPageLayout?.Invoke(this, new BeginPageLayoutEventArgs(page));
            return XGraphics.FromPdfPage(page.Page, XGraphicsPdfPageOptions.Append);
        }

        private float DrawRow(XGraphics graphics, PdfGridRow row, int rowIndex, int first, float[] widths, float x, float y)
        {
            var height = row.MeasureHeight(widths.Sum());
            for (int index = 0, span; index < widths.Length; index += span)
            {
                var cell = row.Cells[first + index];
                span = Math.Clamp(cell.ColumnSpan, 1, widths.Length - index);
                var bounds = new RectangleF(x + widths.Take(index).Sum(), y, widths.Skip(index).Take(span).Sum(), height);
                if (rowIndex >= 0)
                {
                    this.BeginCellLayout?.Invoke(this, new PdfGridBeginCellLayoutEventArgs(rowIndex, first + index, cell.Value as string ?? string.Empty, bounds));
                }

                DrawCell(graphics, cell, cell.Style ?? row.Style, bounds);
            }

            return height;
        }

        private static void DrawCell(XGraphics graphics, PdfGridCell cell, PdfGridRowStyle? style, RectangleF bounds)
        {
            var rectangle = new XRect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            if (style?.BackgroundBrush != null)
            {
                graphics.DrawRectangle(style.BackgroundBrush.ToXBrush(), rectangle);
            }

            if (cell.Value is PdfGrid nested)
            {
                var widths = nested.Columns.Select(column => bounds.Width / nested.Columns.Count).ToArray();
                var y = bounds.Y;
                foreach (var row in nested.Headers.Concat(nested.Rows))
                {
                    y += nested.DrawRow(graphics, row, -1, 0, widths, bounds.X, y);
                }
            }
            else if (cell.Value != null)
            {
                graphics.Save();
                graphics.IntersectClip(rectangle);
                var text = new XRect(bounds.X + Padding, bounds.Y, bounds.Width - (2 * Padding), bounds.Height);
                graphics.DrawString(cell.Value.ToString() ?? string.Empty, Font, style?.TextBrush?.ToXBrush() ?? XBrushes.Black, text, XStringFormats.CenterLeft);
                graphics.Restore();
            }

            var borders = (style as PdfGridCellStyle)?.Borders;
            DrawLine(graphics, borders?.Top, bounds.X, bounds.Y, bounds.X + bounds.Width, bounds.Y);
            DrawLine(graphics, borders?.Bottom, bounds.X, bounds.Y + bounds.Height, bounds.X + bounds.Width, bounds.Y + bounds.Height);
            DrawLine(graphics, borders?.Left, bounds.X, bounds.Y, bounds.X, bounds.Y + bounds.Height);
            DrawLine(graphics, borders?.Right, bounds.X + bounds.Width, bounds.Y, bounds.X + bounds.Width, bounds.Y + bounds.Height);
        }

        private static void DrawLine(XGraphics graphics, PdfPen? pen, float x1, float y1, float x2, float y2)
        {
            pen ??= DefaultPen;
            graphics.DrawLine(new XPen(pen.Color.ToXColor(), pen.Width), x1, y1, x2, y2);
        }
    }

    /// <summary>
    /// The layout settings of a grid.
    /// </summary>
    public class PdfGridStyle
    {
        /// <summary>
        /// Gets or sets a value indicating whether columns past the page's width go on to further
        /// pages; otherwise they shrink to fit.
        /// </summary>
        public bool AllowHorizontalOverflow { get; set; }
    }

    /// <summary>
    /// The columns of a grid.
    /// </summary>
    public class PdfGridColumnCollection : List<PdfGridColumn>
    {
        /// <summary>
        /// Adds columns.
        /// </summary>
        /// <param name="count">How many.</param>
        public void Add(int count)
        {
            for (var index = 0; index < count; index++)
            {
                this.Add(new PdfGridColumn());
            }
        }
    }

    /// <summary>
    /// A column of a grid.
    /// </summary>
    public class PdfGridColumn
    {
        /// <summary>Gets or sets the width in points; 0 shares the page's width.</summary>
        public float Width { get; set; }
    }

    /// <summary>
    /// The rows, or header rows, of a grid.
    /// </summary>
    public class PdfGridRowCollection : List<PdfGridRow>
    {
        private readonly PdfGrid grid;

        internal PdfGridRowCollection(PdfGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>
        /// Adds a row with a cell for each column.
        /// </summary>
        /// <returns>The row.</returns>
        public PdfGridRow Add()
        {
            var row = new PdfGridRow(this.grid.Columns.Count);
            this.Add(row);
            return row;
        }
    }

    /// <summary>
    /// A row of a grid.
    /// </summary>
    public class PdfGridRow
    {
        internal PdfGridRow(int cellCount)
        {
            this.Cells = Enumerable.Range(0, cellCount).Select(_ => new PdfGridCell()).ToList();
        }

        /// <summary>Gets the cells.</summary>
        public IReadOnlyList<PdfGridCell> Cells { get; }

        /// <summary>Gets or sets the style of the cells that have none of their own.</summary>
        public PdfGridRowStyle? Style { get; set; }

        /// <summary>Gets or sets the height in points; 0 for 20.</summary>
        public float Height { get; set; }

        /// <summary>Gets the height: its own, or its nested grids' when they need more.</summary>
        internal float MeasureHeight(float width) =>
            this.Cells.Select(cell => cell.Value is PdfGrid nested ? nested.MeasureHeight(width) : 0).Append(this.Height > 0 ? this.Height : 20).Max();
    }

    /// <summary>
    /// A cell of a grid.
    /// </summary>
    public class PdfGridCell
    {
        /// <summary>Gets or sets the value: a text, or a nested grid.</summary>
        public object? Value { get; set; }

        /// <summary>Gets or sets how many columns the cell spans.</summary>
        public int ColumnSpan { get; set; } = 1;

        /// <summary>Gets or sets the cell's style.</summary>
        public PdfGridCellStyle? Style { get; set; }
    }

    /// <summary>
    /// The colours of a row's cells.
    /// </summary>
    public class PdfGridRowStyle
    {
        /// <summary>Gets or sets the background.</summary>
        public PdfBrush? BackgroundBrush { get; set; }

        /// <summary>Gets or sets the text's colour.</summary>
        public PdfBrush? TextBrush { get; set; }
    }

    /// <summary>
    /// The colours and borders of a cell.
    /// </summary>
    public class PdfGridCellStyle : PdfGridRowStyle
    {
        /// <summary>Gets the borders.</summary>
        public PdfBorders Borders { get; } = new();
    }

    /// <summary>
    /// The four borders of a cell; a border not set is a thin black line.
    /// </summary>
    public class PdfBorders
    {
        /// <summary>Gets or sets the left border.</summary>
        public PdfPen? Left { get; set; }

        /// <summary>Gets or sets the right border.</summary>
        public PdfPen? Right { get; set; }

        /// <summary>Gets or sets the top border.</summary>
        public PdfPen? Top { get; set; }

        /// <summary>Gets or sets the bottom border.</summary>
        public PdfPen? Bottom { get; set; }
    }

    /// <summary>
    /// Tells that a cell is about to be drawn; a handler may change the cell's value.
    /// </summary>
    public class PdfGridBeginCellLayoutEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PdfGridBeginCellLayoutEventArgs"/> class.
        /// </summary>
        /// <param name="rowIndex">The row's index.</param>
        /// <param name="cellIndex">The cell's index in its row.</param>
        /// <param name="value">The cell's text.</param>
        /// <param name="bounds">Where the cell is drawn.</param>
        public PdfGridBeginCellLayoutEventArgs(int rowIndex, int cellIndex, string value, RectangleF bounds)
        {
            this.RowIndex = rowIndex;
            this.CellIndex = cellIndex;
            this.Value = value;
            this.Bounds = bounds;
        }

        /// <summary>Gets the row's index.</summary>
        public int RowIndex { get; }

        /// <summary>Gets the cell's index in its row.</summary>
        public int CellIndex { get; }

        /// <summary>Gets the cell's text.</summary>
        public string Value { get; }

        /// <summary>Gets where the cell is drawn.</summary>
        public RectangleF Bounds { get; }
    }
}
