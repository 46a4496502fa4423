// Stand-in for Syncfusion.XlsIO: a worksheet over a ClosedXML sheet: its ranges, column widths and
// row heights in pixels, outline settings, auto filter, pictures and check boxes. ClosedXML writes
// no form controls, so a check box is kept as its linked cell's TRUE or FALSE.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// A sheet of a workbook.
    /// </summary>
    public interface IWorksheet
    {
        /// <summary>Gets the sheet's ranges, by index.</summary>
        IRange Range { get; }

        /// <summary>Gets the sheet's ranges, by index, for quick access.</summary>
        IRange MigrantRange { get; }

        /// <summary>Gets the outline settings.</summary>
        IPageSetup PageSetup { get; }

        /// <summary>Gets the auto filter.</summary>
        IAutoFilters AutoFilters { get; }

        /// <summary>Gets the check boxes.</summary>
        ICheckBoxes CheckBoxes { get; }

        /// <summary>Gets the pictures.</summary>
        IPictures Pictures { get; }

        /// <summary>Gets a cell.</summary>
        /// <param name="row">The row, from 1.</param>
        /// <param name="column">The column, from 1.</param>
        IRange this[int row, int column] { get; }

        /// <summary>Gets a range of cells.</summary>
        /// <param name="row">The first row, from 1.</param>
        /// <param name="column">The first column, from 1.</param>
        /// <param name="lastRow">The last row.</param>
        /// <param name="lastColumn">The last column.</param>
        IRange this[int row, int column, int lastRow, int lastColumn] { get; }

        /// <summary>Sets a column's width in pixels.</summary>
        /// <param name="column">The column.</param>
        /// <param name="width">The width.</param>
        void SetColumnWidthInPixels(int column, int width);

        /// <summary>Sets the width of some columns in pixels.</summary>
        /// <param name="column">The first column.</param>
        /// <param name="count">How many columns.</param>
        /// <param name="width">The width.</param>
        void SetColumnWidthInPixels(int column, int count, int width);

        /// <summary>Sets a row's height in pixels.</summary>
        /// <param name="row">The row.</param>
        /// <param name="height">The height.</param>
        void SetRowHeightInPixels(int row, double height);

        /// <summary>Sets the height of some rows in pixels.</summary>
        /// <param name="row">The first row.</param>
        /// <param name="count">How many rows.</param>
        /// <param name="height">The height.</param>
        void SetRowHeightInPixels(int row, int count, double height);

        /// <summary>Sets a row's height in points.</summary>
        /// <param name="row">The row.</param>
        /// <param name="height">The height.</param>
        void SetRowHeight(int row, double height);
    }

    /// <summary>The outline settings of a sheet.</summary>
    public interface IPageSetup
    {
        /// <summary>Sets a value indicating whether outline summary columns stand right of their details.</summary>
        bool IsSummaryColumnRight { set; }

        /// <summary>Sets a value indicating whether outline summary rows stand below their details.</summary>
        bool IsSummaryRowBelow { set; }
    }

    /// <summary>The auto filter of a sheet.</summary>
    public interface IAutoFilters
    {
        /// <summary>Sets the range filtered; its first row holds the filter buttons.</summary>
        IRange FilterRange { set; }
    }

    /// <summary>The check boxes of a sheet.</summary>
    public interface ICheckBoxes
    {
        /// <summary>
        /// Adds a check box at a cell.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <param name="height">The height in pixels.</param>
        /// <param name="width">The width in pixels.</param>
        /// <returns>The check box.</returns>
        ICheckBoxShape AddCheckBox(int row, int column, int height, int width);
    }

    /// <summary>A check box.</summary>
    public interface ICheckBoxShape
    {
        /// <summary>Sets the state.</summary>
        ExcelCheckState CheckState { set; }

        /// <summary>Sets the cell that holds the state.</summary>
        IRange LinkedCell { set; }
    }

    /// <summary>The pictures of a sheet.</summary>
    public interface IPictures
    {
        /// <summary>
        /// Adds a picture at a cell.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <param name="stream">The image.</param>
        /// <param name="width">The width in pixels.</param>
        /// <param name="height">The height in pixels.</param>
        void AddPicture(int row, int column, Stream stream, int width, int height);
    }

    /// <summary>
    /// A worksheet over a ClosedXML sheet.
    /// </summary>
    internal sealed class Worksheet : IWorksheet, IPageSetup, IAutoFilters, ICheckBoxes, IPictures
    {
        private readonly IXLWorksheet sheet;

        public Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public IRange Range => new Range(this.sheet, 1, 1, 1, 1);

        public IRange MigrantRange => this.Range;

        public IPageSetup PageSetup => this;

        public IAutoFilters AutoFilters => this;

        public ICheckBoxes CheckBoxes => this;

        public IPictures Pictures => this;

        public bool IsSummaryColumnRight
        {
            set => this.sheet.Outline.SummaryHLocation = value ? XLOutlineSummaryHLocation.Right : XLOutlineSummaryHLocation.Left;
        }

        public bool IsSummaryRowBelow
        {
            set => this.sheet.Outline.SummaryVLocation = value ? XLOutlineSummaryVLocation.Bottom : XLOutlineSummaryVLocation.Top;
        }

        public IRange FilterRange
        {
            set => ((Range)value).Cells.SetAutoFilter();
        }

        public IRange this[int row, int column] => this.Range[row, column];

        public IRange this[int row, int column, int lastRow, int lastColumn] => this.Range[row, column, lastRow, lastColumn];

        public void SetColumnWidthInPixels(int column, int width) => this.sheet.Column(column).Width = width / 7.0;

        public void SetColumnWidthInPixels(int column, int count, int width)
        {
            for (var index = column; index < column + count; index++)
            {
                this.SetColumnWidthInPixels(index, width);
            }
        }

        public void SetRowHeightInPixels(int row, double height) => this.SetRowHeight(row, height * 0.75);

        public void SetRowHeightInPixels(int row, int count, double height)
        {
            for (var index = row; index < row + count; index++)
            {
                this.SetRowHeightInPixels(index, height);
            }
        }

        public void SetRowHeight(int row, double height) => this.sheet.Row(row).Height = height;

        public ICheckBoxShape AddCheckBox(int row, int column, int height, int width) => new CheckBox();

        public void AddPicture(int row, int column, Stream stream, int width, int height) =>
            this.sheet.AddPicture(stream).MoveTo(this.sheet.Cell(row, column)).WithSize(width, height);

        private sealed class CheckBox : ICheckBoxShape
        {
            private ExcelCheckState state;

            private IRange? cell;

            public ExcelCheckState CheckState
            {
                set
                {
                    this.state = value;
                    this.Write();
                }
            }

            public IRange LinkedCell
            {
                set
                {
                    this.cell = value;
                    this.Write();
                }
            }

            private void Write()
            {
                if (this.cell != null)
                {
                    this.cell.Boolean = this.state == ExcelCheckState.Checked;
                }
            }
        }
    }
}
