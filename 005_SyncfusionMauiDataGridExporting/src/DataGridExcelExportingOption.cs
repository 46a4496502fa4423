using System.Collections.Generic;
using Syncfusion.XlsIO;

namespace Syncfusion.Maui.DataGrid.Exporting
{
    /// <summary>
    /// Represents the options used when exporting a DataGrid to an Excel worksheet: what is
    /// exported (header, stacked headers, groups, summaries, unbound rows, details views), where
    /// it starts, how values are written, and the styles of each kind of row.
    /// </summary>
    public class DataGridExcelExportingOption
    {
        #region Fields

        /// <summary>
        /// Internal setting read by the export code to decide which table summary rows it writes.
        /// </summary>
        internal SummaryRowPosition TableSummaryPosition;

        private List<string> excludedColumns = new List<string>();

        private bool canExportHeader = true;

        private bool canExportColumnWidth = true;

        private bool canExportRowHeight = true;

        private bool canExportGroups = true;

        private bool canExportGroupSummary = true;

        private bool canExportTableSummary = true;

        private int startRowIndex = 1;

        private int startColumnIndex = 1;

        private int detailsColumnIndex = 1;

        private int defaultColumnWidth = 100;

        private double defaultRowHeight = 20;

        #endregion

        #region Constructor

        /// <summary>
        /// Every option starts from its field initializer. The header, column widths, row heights,
        /// groups, and table and group summaries are exported, from cell A1, as typed values; the
        /// rest is off.
        /// </summary>
        public DataGridExcelExportingOption()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the file format of the workbook.
        /// </summary>
        public ExcelVersion ExcelVersion { get; set; } = ExcelVersion.Xlsx;

        /// <summary>
        /// Gets or sets whether cells are written as their display text or as typed values.
        /// </summary>
        public ExportMode ExportMode { get; set; } = ExportMode.Value;

        /// <summary>
        /// Gets or sets a list of column names that are not exported.
        /// </summary>
        public List<string> ExcludedColumns
        {
            get { return excludedColumns; }
            set { excludedColumns = value; }
        }

        /// <summary>
        /// Gets the columns being exported: the grid's columns less the excluded ones.
        /// </summary>
        public IEnumerable<DataGridColumn> Columns { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether the header row is exported.
        /// </summary>
        public bool CanExportHeader
        {
            get { return canExportHeader; }
            set { canExportHeader = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the stacked header rows are exported.
        /// </summary>
        public bool CanExportStackedHeaders { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the columns keep their widths in the grid;
        /// otherwise they take <see cref="DefaultColumnWidth"/>.
        /// </summary>
        public bool CanExportColumnWidth
        {
            get { return canExportColumnWidth; }
            set { canExportColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the width, in pixels, of columns that do not keep their widths.
        /// </summary>
        public int DefaultColumnWidth
        {
            get { return defaultColumnWidth; }
            set { defaultColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the rows keep their heights in the grid;
        /// otherwise they take <see cref="DefaultRowHeight"/>.
        /// </summary>
        public bool CanExportRowHeight
        {
            get { return canExportRowHeight; }
            set { canExportRowHeight = value; }
        }

        /// <summary>
        /// Gets or sets the height, in pixels, of rows that do not keep their heights.
        /// </summary>
        public double DefaultRowHeight
        {
            get { return defaultRowHeight; }
            set { defaultRowHeight = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether groups are exported with their captions.
        /// </summary>
        public bool CanExportGroups
        {
            get { return canExportGroups; }
            set { canExportGroups = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the group summaries are exported.
        /// </summary>
        public bool CanExportGroupSummary
        {
            get { return canExportGroupSummary; }
            set { canExportGroupSummary = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the table summaries are exported.
        /// </summary>
        public bool CanExportTableSummary
        {
            get { return canExportTableSummary; }
            set { canExportTableSummary = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the unbound rows are exported.
        /// </summary>
        public bool CanExportUnboundRows { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the records' details views are exported.
        /// </summary>
        public bool CanExportDetailsView { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all pages of a paged grid are exported.
        /// </summary>
        public bool CanExportAllPages { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether groups and details views become collapsible
        /// outlines in the sheet.
        /// </summary>
        public bool CanAllowOutlining { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the exported rows get an auto filter on the
        /// header row.
        /// </summary>
        public bool CanAllowSortingAndFiltering { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether rows take the grid's colours when no style of
        /// their own is given.
        /// </summary>
        public bool CanApplyGridStyle { get; set; }

        /// <summary>
        /// Gets or sets the row, from 1, where the export starts.
        /// </summary>
        public int StartRowIndex
        {
            get { return startRowIndex; }
            set { startRowIndex = value; }
        }

        /// <summary>
        /// Gets or sets the column, from 1, where the export starts.
        /// </summary>
        public int StartColumnIndex
        {
            get { return startColumnIndex; }
            set { startColumnIndex = value; }
        }

        /// <summary>
        /// Gets or sets the column from which details views are indented, one column per level.
        /// </summary>
        public int DetailsColumnIndex
        {
            get { return detailsColumnIndex; }
            set { detailsColumnIndex = value; }
        }

        /// <summary>Gets or sets the style of the header row.</summary>
        public DataGridExportCellStyle HeaderStyle { get; set; }

        /// <summary>Gets or sets the style of the stacked header rows.</summary>
        public DataGridExportCellStyle StackedHeaderStyle { get; set; }

        /// <summary>Gets or sets the style of the record rows.</summary>
        public DataGridExportCellStyle RecordStyle { get; set; }

        /// <summary>Gets or sets the style of the group captions.</summary>
        public DataGridExportCellStyle GroupCaptionStyle { get; set; }

        /// <summary>Gets or sets the style of the group summary rows.</summary>
        public DataGridExportCellStyle GroupSummaryStyle { get; set; }

        /// <summary>Gets or sets the style of the top table summary rows.</summary>
        public DataGridExportCellStyle TopTableSummaryStyle { get; set; }

        /// <summary>Gets or sets the style of the bottom table summary rows.</summary>
        public DataGridExportCellStyle BottomTableSummaryStyle { get; set; }

        /// <summary>Gets or sets the style of the unbound rows.</summary>
        public DataGridExportCellStyle UnboundRowStyle { get; set; }

        /// <summary>
        /// Gets or sets the sheet being written.
        /// </summary>
        internal IWorksheet Sheet { get; set; }

        /// <summary>
        /// Gets or sets the row being written, which only moves forward.
        /// </summary>
        internal int ExcelRowIndex { get; set; }

        /// <summary>
        /// Gets or sets the first column being written.
        /// </summary>
        internal int ExcelColumnIndex { get; set; }

        /// <summary>
        /// Gets or sets the nesting level of the details view being written; 0 for the grid.
        /// </summary>
        internal int ChildLevel { get; set; }

        /// <summary>
        /// Gets or sets the view definition of the details view being written.
        /// </summary>
        internal ViewDefinition DetailsViewDefinition { get; set; }

        #endregion
    }

    /// <summary>
    /// The colours and font of exported cells.
    /// </summary>
    public class DataGridExportCellStyle
    {
        /// <summary>Gets or sets the background.</summary>
        public Color BackgroundColor { get; set; }

        /// <summary>Gets or sets the text's colour.</summary>
        public Color TextColor { get; set; }

        /// <summary>Gets or sets the colour of the cells' borders.</summary>
        public Color BorderColor { get; set; }

        /// <summary>Gets or sets the font.</summary>
        public DataGridExportFontInfo FontInfo { get; set; }
    }

    /// <summary>
    /// The font of exported cells.
    /// </summary>
    public class DataGridExportFontInfo
    {
        /// <summary>Gets or sets a value indicating whether the text is bold.</summary>
        public bool Bold { get; set; }

        /// <summary>Gets or sets a value indicating whether the text is italic.</summary>
        public bool Italic { get; set; }

        /// <summary>Gets or sets the underline.</summary>
        public ExcelUnderline Underline { get; set; }

        /// <summary>Gets or sets the size in points.</summary>
        public double Size { get; set; } = 11;

        /// <summary>Gets or sets the font's name.</summary>
        public string FontName { get; set; } = "Calibri";
    }
}
