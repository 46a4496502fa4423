// Stand-in for Syncfusion.XlsIO: a range of cells over a ClosedXML sheet: values, number formats,
// merging, alignment, styles, borders and outline groups.
using System.Globalization;
using ClosedXML.Excel;
using DrawingColor = Syncfusion.Drawing.Color;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// A range of cells; its indexers pick other ranges of the same sheet.
    /// </summary>
    public interface IRange
    {
        /// <summary>Gets a cell of the sheet.</summary>
        /// <param name="row">The row, from 1.</param>
        /// <param name="column">The column, from 1.</param>
        IRange this[int row, int column] { get; }

        /// <summary>Gets a range of the sheet.</summary>
        /// <param name="row">The first row, from 1.</param>
        /// <param name="column">The first column, from 1.</param>
        /// <param name="lastRow">The last row.</param>
        /// <param name="lastColumn">The last column.</param>
        IRange this[int row, int column, int lastRow, int lastColumn] { get; }

        /// <summary>Gets the first row.</summary>
        int Row { get; }

        /// <summary>Gets the first column.</summary>
        int Column { get; }

        /// <summary>Gets or sets the text of the first cell; setting it sets every cell's.</summary>
        string Text { get; set; }

        /// <summary>Sets every cell's value from a text: a number when the text reads as one.</summary>
        string Value { set; }

        /// <summary>Sets every cell's number.</summary>
        double Number { set; }

        /// <summary>Sets every cell's truth value.</summary>
        bool Boolean { set; }

        /// <summary>Sets every cell's date.</summary>
        DateTime DateTime { set; }

        /// <summary>Gets or sets the number format.</summary>
        string NumberFormat { get; set; }

        /// <summary>Gets a value indicating whether the first cell is merged with others.</summary>
        bool IsMerged { get; }

        /// <summary>Gets the merged range that holds the first cell.</summary>
        IRange MergeArea { get; }

        /// <summary>Sets the horizontal alignment.</summary>
        ExcelHAlign HorizontalAlignment { set; }

        /// <summary>Sets the vertical alignment.</summary>
        ExcelVAlign VerticalAlignment { set; }

        /// <summary>Gets the height of the first row in points.</summary>
        double RowHeight { get; }

        /// <summary>Gets the style.</summary>
        IStyle CellStyle { get; }

        /// <summary>Gets the borders.</summary>
        IBorders Borders { get; }

        /// <summary>Merges the cells into one.</summary>
        void Merge();

        /// <summary>Merges the cells into one.</summary>
        /// <param name="clearCells">Whether the other cells' values are dropped; they are.</param>
        void Merge(bool clearCells);

        /// <summary>
        /// Draws the lines between the range's cells.
        /// </summary>
        /// <param name="lineStyle">The line.</param>
        /// <param name="color">The colour.</param>
        void BorderInside(ExcelLineStyle lineStyle, DrawingColor color);

        /// <summary>
        /// Groups the range's rows into an outline.
        /// </summary>
        /// <param name="groupBy">What to group.</param>
        /// <param name="collapse">Whether the group starts collapsed.</param>
        void Group(ExcelGroupBy groupBy, bool collapse);
    }

    /// <summary>A range's style.</summary>
    public interface IStyle
    {
        /// <summary>Sets the background colour.</summary>
        DrawingColor Color { set; }

        /// <summary>Gets the font.</summary>
        IFont Font { get; }

        /// <summary>Starts a batch of changes.</summary>
        void BeginUpdate();

        /// <summary>Ends a batch of changes.</summary>
        void EndUpdate();
    }

    /// <summary>A range's font.</summary>
    public interface IFont
    {
        /// <summary>Sets the colour.</summary>
        DrawingColor RGBColor { set; }

        /// <summary>Sets a value indicating whether the text is bold.</summary>
        bool Bold { set; }

        /// <summary>Sets a value indicating whether the text is italic.</summary>
        bool Italic { set; }

        /// <summary>Sets the underline.</summary>
        ExcelUnderline Underline { set; }

        /// <summary>Sets the size in points.</summary>
        double Size { set; }

        /// <summary>Sets the font's name.</summary>
        string FontName { set; }
    }

    /// <summary>A range's borders.</summary>
    public interface IBorders
    {
        /// <summary>Gets one border.</summary>
        /// <param name="index">Which border.</param>
        IBorder this[ExcelBordersIndex index] { get; }

        /// <summary>Sets the line of the outside and inside borders.</summary>
        ExcelLineStyle LineStyle { set; }

        /// <summary>Sets the colour of the outside and inside borders.</summary>
        DrawingColor ColorRGB { set; }
    }

    /// <summary>One border of a range.</summary>
    public interface IBorder
    {
        /// <summary>Sets the line.</summary>
        ExcelLineStyle LineStyle { set; }
    }

    /// <summary>
    /// A range over a ClosedXML sheet.
    /// </summary>
    internal sealed class Range : IRange, IStyle, IFont, IBorders
    {
        private readonly IXLWorksheet sheet;

        public Range(IXLWorksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            this.Row = Math.Min(row, lastRow);
            this.Column = Math.Min(column, lastColumn);
            this.LastRow = Math.Max(row, lastRow);
            this.LastColumn = Math.Max(column, lastColumn);
        }

        public int Row { get; }

        public int Column { get; }

        public IXLRange Cells => this.sheet.Range(this.Row, this.Column, this.LastRow, this.LastColumn);

        public string Text
        {
            get => this.sheet.Cell(this.Row, this.Column).GetString();
            set => this.Cells.Value = value ?? string.Empty;
        }

        public string Value
        {
            set => this.Cells.Value = double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out var number) ? number : value ?? string.Empty;
        }

        public double Number
        {
            set => this.Cells.Value = value;
        }

        public bool Boolean
        {
            set => this.Cells.Value = value;
        }

        public DateTime DateTime
        {
            set => this.Cells.Value = value;
        }

        public string NumberFormat
        {
            get => this.Cells.Style.NumberFormat.Format;
            set => this.Cells.Style.NumberFormat.Format = value;
        }

        public bool IsMerged => this.sheet.Cell(this.Row, this.Column).IsMerged();

        public IRange MergeArea
        {
            get
            {
                var merged = this.sheet.Cell(this.Row, this.Column).MergedRange().RangeAddress;
                return new Range(this.sheet, merged.FirstAddress.RowNumber, merged.FirstAddress.ColumnNumber, merged.LastAddress.RowNumber, merged.LastAddress.ColumnNumber);
            }
        }

        public ExcelHAlign HorizontalAlignment
        {
            set => this.Cells.Style.Alignment.Horizontal = value switch
            {
                ExcelHAlign.HAlignCenter => XLAlignmentHorizontalValues.Center,
                ExcelHAlign.HAlignRight => XLAlignmentHorizontalValues.Right,
                _ => XLAlignmentHorizontalValues.Left,
            };
        }

        public ExcelVAlign VerticalAlignment
        {
            set => this.Cells.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
        }

        public double RowHeight => this.sheet.Row(this.Row).Height;

        public IStyle CellStyle => this;

        public IBorders Borders => this;

        public DrawingColor Color
        {
            set => this.Cells.Style.Fill.BackgroundColor = ToXLColor(value);
        }

        public IFont Font => this;

        public DrawingColor RGBColor
        {
            set => this.Cells.Style.Font.FontColor = ToXLColor(value);
        }

        public bool Bold
        {
            set => this.Cells.Style.Font.Bold = value;
        }

        public bool Italic
        {
            set => this.Cells.Style.Font.Italic = value;
        }

        public ExcelUnderline Underline
        {
            set => this.Cells.Style.Font.Underline = value == ExcelUnderline.Single ? XLFontUnderlineValues.Single : XLFontUnderlineValues.None;
        }

        public double Size
        {
            set => this.Cells.Style.Font.FontSize = value;
        }

        public string FontName
        {
            set => this.Cells.Style.Font.FontName = value;
        }

        public ExcelLineStyle LineStyle
        {
            set
            {
                this.Cells.Style.Border.OutsideBorder = ToXLBorder(value);
                this.Cells.Style.Border.InsideBorder = ToXLBorder(value);
            }
        }

        public DrawingColor ColorRGB
        {
            set
            {
                this.Cells.Style.Border.OutsideBorderColor = ToXLColor(value);
                this.Cells.Style.Border.InsideBorderColor = ToXLColor(value);
            }
        }

        private int LastRow { get; }

        private int LastColumn { get; }

        public IRange this[int row, int column] => new Range(this.sheet, row, column, row, column);

        public IRange this[int row, int column, int lastRow, int lastColumn] => new Range(this.sheet, row, column, lastRow, lastColumn);

        public IBorder this[ExcelBordersIndex index] => new Diagonal(this.Cells, index);

        public void Merge() => this.Cells.Merge();

        public void Merge(bool clearCells) => this.Cells.Merge();

        public void BorderInside(ExcelLineStyle lineStyle, DrawingColor color)
        {
            this.Cells.Style.Border.InsideBorder = ToXLBorder(lineStyle);
            this.Cells.Style.Border.InsideBorderColor = ToXLColor(color);
        }

        public void Group(ExcelGroupBy groupBy, bool collapse)
        {
            var rows = this.sheet.Rows(this.Row, this.LastRow);
            rows.Group();
            if (collapse)
            {
                rows.Collapse();
            }
        }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        private static XLColor ToXLColor(DrawingColor color) => XLColor.FromArgb(color.A, color.R, color.G, color.B);

        private static XLBorderStyleValues ToXLBorder(ExcelLineStyle style) => style == ExcelLineStyle.Thin ? XLBorderStyleValues.Thin : XLBorderStyleValues.None;

        private sealed class Diagonal : IBorder
        {
            private readonly IXLRange cells;

            private readonly ExcelBordersIndex index;

            public Diagonal(IXLRange cells, ExcelBordersIndex index)
            {
                this.cells = cells;
                this.index = index;
            }

            public ExcelLineStyle LineStyle
            {
                set
                {
                    if (this.index == ExcelBordersIndex.DiagonalDown)
                    {
                        this.cells.Style.Border.DiagonalDown = value != ExcelLineStyle.None;
                    }
                    else
                    {
                        this.cells.Style.Border.DiagonalUp = value != ExcelLineStyle.None;
                    }
                }
            }
        }
    }
}
