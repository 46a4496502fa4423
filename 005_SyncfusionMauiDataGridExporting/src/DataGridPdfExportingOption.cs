using System;
using System.Collections.Generic;
using Syncfusion.Maui.Data;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using System.ComponentModel;

namespace Syncfusion.Maui.DataGrid.Exporting
{
    /// <summary>
    /// Represents the options used when exporting data to a PDF format in a DataGrid.
    /// This class provides configuration settings for various aspects of PDF export, including header, 
    /// record styles, grouping, and table summary formatting.
    /// </summary>
    public class DataGridPdfExportingOption
    {
        #region Fields

        /// <summary>
        /// Internal setting read by the export code to decide where table summary rows are placed.
        /// </summary>
        internal SummaryRowPosition TableSummaryPosition;

        /// <summary>
        /// Internal style used for indent cells, which no public property sets.
        /// </summary>
        internal PdfGridCellStyle IndentCellStyle;
        
        /// <summary>
        /// The PDF document to which the DataGrid content will be exported.
        /// </summary>
        private Syncfusion.Pdf.PdfDocument pdfdocument;
        
        /// <summary>
        /// A list of column names to be excluded from the export.
        /// These columns will not be included in the final PDF output.
        /// </summary>
        private List<string> excludedColumns = new List<string>();

        /// <summary>
        /// A flag indicating whether column headers should be repeated across multiple pages 
        /// if the content spans multiple pages during export.
        /// </summary>
        private bool canRepeatHeaders = true;

        /// <summary>
        /// A flag indicating whether column widths should be exported and preserved in the PDF document.
        /// When true, the column widths from the DataGrid will be applied to the PDF.
        /// </summary>
        private bool canExportColumnWidth = true;

        /// <summary>
        /// A flag indicating whether row heights should be exported and preserved in the PDF document.
        /// When true, the row heights from the DataGrid will be applied to the PDF.
        /// </summary>
        private bool canExportRowHeight = true;

        /// <summary>
        /// A flag indicating whether row heights should be automatically adjusted to fit content. 
        /// If true, rows will adjust their height based on content to avoid truncation in the exported PDF.
        /// </summary>
        private bool canAutoFitRowHeight = false;

        /// <summary>
        /// The default width to use for columns if column width is not explicitly defined.
        /// This value is used when exporting columns without a specified width.
        /// </summary>
        private float defaultColumnWidth = 50;

        /// <summary>
        /// The default height to use for rows if row height is not explicitly defined.
        /// This value is used when exporting rows without a specified height.
        /// </summary>
        private float defaultRowHeight = 50;

        /// <summary>
        /// A flag indicating whether grouped data should be exported as part of the PDF document.
        /// When true, grouping information (if any) from the DataGrid will be included in the PDF.
        /// </summary>
        private bool canExportGroups = true;

        /// <summary>
        /// A flag indicating whether all columns should be displayed on a single page during export.
        /// If true, the PDF will attempt to fit all columns within a single page width.
        /// </summary>
        private bool canFitAllColumnsInOnePage = false;

        /// <summary>
        /// A flag indicating whether to apply the styles and visual settings of the DataGrid to the PDF output.
        /// </summary>
        private bool canApplyGridStyle = false;

        /// <summary>
        /// A flag indicating whether the header row of the DataGrid should be exported to the PDF.
        /// If true, the headers from the DataGrid will be included at the top of the exported content.
        /// </summary>
        private bool canExportHeader = true;

        /// <summary>
        /// A flag indicating whether all pages of the DataGrid content should be exported.
        /// </summary>
        private bool canExportAllPages = false;

        /// <summary>
        /// A flag indicating whether the table summary should be included in the exported PDF output.
        /// </summary>
        private bool canExportTableSummary = true;

        /// <summary>
        /// Specifies the style and type of gridlines that should be used when exporting the DataGrid content to PDF.
        /// Options include Horizontal, Vertical, Both, or None.
        /// </summary>
        private GridLineType gridLineType = GridLineType.Both;

        /// <summary>
        /// A flag indicating whether switch columns should be exported as PDF form fields.
        /// </summary>
        private bool canExportSwitchColumnAsFormFields = true;

        /// <summary>
        /// A flag indicating whether group summaries should be included in the PDF export.
        /// </summary>
        private bool canExportGroupSummary = true;

        /// <summary>
        /// A flag indicating whether stacked header columns should be exported to the PDF.
        /// Stacked headers are grouped column headers that span multiple columns.
        /// </summary>
        private bool canExportStackedHeaders = false;

        /// <summary>
        /// A flag indicating whether unbound rows should be exported.
        /// </summary>
        private bool canExportUnboundRows = false;

        /// <summary>
        /// A flag indicating whether detail views should be exported.
        /// </summary>
        private bool canExportDetailsView = false;

        /// <summary>
        /// A flag indicating whether all details views should be exported.
        /// </summary>
        private bool canExportAllDetails = false;

        /// <summary>
        /// Indicates the current nesting level of detail views during export.
        /// </summary>
        internal int ChildLevel = 1;

        /// <summary>
        /// A collection of DataGrid columns that are included in the export.
        /// </summary>
        private IEnumerable<DataGridColumn> columns;

        /// <summary>
        /// The row index used during the export.
        /// </summary>
        internal int RowIndex { get; set; }

        /// <summary>
        /// The view definition used for detail view export.
        /// </summary>
        private ViewDefinition? viewDefinition;

        #endregion

        #region Constructor

        /// <summary>
        /// Every option starts from its field initializer. Headers, column widths, row heights,
        /// groups, table and group summaries, and switch form fields are on; the rest are off.
        /// </summary>
        public DataGridPdfExportingOption()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether unbound rows should be exported to the PDF document.
        /// </summary>
        public bool CanExportUnboundRows
        {
            get { return canExportUnboundRows; }
            set { canExportUnboundRows = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether stacked header columns should be exported to the PDF document.
        /// Stacked headers are grouped column headers that span multiple columns, useful for organizing related columns.
        /// </summary>
        public bool CanExportStackedHeaders
        {
            get { return canExportStackedHeaders; }
            set { canExportStackedHeaders = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="PdfGridCellStyle"/> applied to the records in the exported PDF document.
        /// </summary>
        /// <value>
        /// The <see cref="PdfGridCellStyle"/> object that defines the style for records.
        /// This style is applied to all record rows and generally affects font, color, borders, and padding.
        /// </value>
        public PdfGridCellStyle RecordStyle { get; set; }

        /// <summary>
        /// Gets or sets the style used for the stacked header rows in the PDF document.
        /// </summary>
        /// <value>The <see cref="PdfGridCellStyle"/> object.</value>
        public PdfGridCellStyle StackedHeaderStyle { get; set; }

        /// <summary>
        /// Style applied to the caption of a grouped section in the PDF.
        /// </summary>
        public PdfGridCellStyle GroupCaptionStyle { get; set; }

        /// <summary>
        /// Style used for the header row in the PDF.
        /// </summary>
        public PdfGridCellStyle HeaderStyle { get; set; }
        
        /// <summary>
        /// Style applied to the top table summary row in the PDF export.
        /// </summary>
        public PdfGridCellStyle TopTableSummaryStyle { get; set; }

        /// <summary>
        /// Style applied to the bottom table summary row in the PDF export.
        /// </summary>
        public PdfGridCellStyle BottomTableSummaryStyle { get; set; }

        /// <summary>
        /// Style applied to unbound rows in the PDF export.
        /// </summary>
        public PdfGridCellStyle UnboundRowStyle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the table header will be repeated across multiple pages during the export process.
        /// </summary>
        /// <value><see langword="true"/> if the headers are repeated on each page; otherwise, <see langword="false"/>.</value>
        public bool CanRepeatHeaders
        {
            get { return canRepeatHeaders; }
            set { canRepeatHeaders = value; }
        }

        /// <summary>
        /// Gets or sets a list of column names that should be excluded from the exported PDF document.
        /// Only the listed columns will be skipped; all others will be exported.
        /// </summary>
        /// <value>A <see cref="List{String}"/> containing the names of columns to exclude.</value>
        public List<string> ExcludedColumns
        {
            get { return excludedColumns; }
            set { excludedColumns = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the widths of individual columns should be written to the exported PDF document.
        /// </summary>
        /// <value><see langword="true"/> if the column widths should be exported; otherwise, <see langword="false"/>.</value>
        public bool CanExportColumnWidth
        {
            get { return canExportColumnWidth; }
            set { canExportColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the row heights should be included when the control content is exported to PDF.
        /// </summary>
        /// <value><see langword="true"/> to export the height of each row into the PDF; otherwise, <see langword="false"/>.</value>
        public bool CanExportRowHeight
        {
            get { return canExportRowHeight; }
            set { canExportRowHeight = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether rows in the Grid should automatically adjust their height when multiline text or overflow occurs during PDF export.
        /// </summary>
        /// <value><see langword="true"/> if rows should expand to fit their content; otherwise, <see langword="false"/>.</value>
        public bool CanAutoFitRowHeight
        {
            get { return canAutoFitRowHeight; }
            set { canAutoFitRowHeight = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether switch columns should be exported to the PDF as checkbox form fields.
        /// </summary>
        /// <value><see langword="true"/> if switch columns should be rendered as checkboxes in the PDF; otherwise, <see langword="false"/>.</value>
        /// <remarks>
        /// Switch columns in <see cref="SfDataGrid"/> provide toggle switches and these can be represented as checkbox fields in the PDF.
        /// </remarks>
        public bool CanExportSwitchColumnAsFormFields
        {
            get { return canExportSwitchColumnAsFormFields; }
            set { canExportSwitchColumnAsFormFields = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether grouping should be preserved in the exported PDF.
        /// </summary>
        /// <value><see langword="true"/> to include grouping in the PDF; otherwise, <see langword="false"/>.</value>
        public bool CanExportGroups
        {
            get { return canExportGroups; }
            set { canExportGroups = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the table summaries should be exported to the PDF document.
        /// </summary>
        /// <value><see langword="true"/> to include table summaries; otherwise, <see langword="false"/>.</value>
        public bool CanExportTableSummary
        {
            get { return canExportTableSummary; }
            set { canExportTableSummary = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all the pages of paged data should be exported or not.
        /// </summary>
        public bool CanExportAllPages
        {
            get { return canExportAllPages; }
            set { canExportAllPages = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to fit all columns in a single page.
        /// If set to <c>true</c>, all columns will be fitted in the single page; otherwise, they may overflow to the next pages.
        /// </summary>
        /// <value><c>true</c> if all columns should be fitted in a single page; otherwise, <c>false</c>. The default value is <c>false</c>.</value>       
        public bool CanFitAllColumnsInOnePage
        {
            get { return canFitAllColumnsInOnePage; }
            set { canFitAllColumnsInOnePage = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the grid style should be applied to the exported PDF.
        /// </summary>
        /// <value><c>true</c> to apply the grid style; otherwise, <c>false</c>.</value>
        public bool CanApplyGridStyle
        {
            get { return canApplyGridStyle; }
            set { canApplyGridStyle = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the header columns should be exported to the PDF document.
        /// </summary>
        /// <value><c>true</c> to export the header; otherwise, <c>false</c>.</value>
        public bool CanExportHeader
        {
            get { return canExportHeader; }
            set { canExportHeader = value; }
        }

        /// <summary>
        /// Gets or sets the default width of columns during the export process.
        /// </summary>
        /// <remarks>This value is applied to any column that does not explicitly define its own width in the DataGrid. Ensures consistent column sizing in the exported document.</remarks>
        /// <value>The default column width in pixels, represented as a <see cref="float"/>.</value>
        public float DefaultColumnWidth
        {
            get { return defaultColumnWidth; }
            set { defaultColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the default height of rows during the export process.
        /// </summary>
        /// <remarks>This value is applied to any row that does not explicitly define its own height. Ensures uniform row spacing in the output document.</remarks>
        /// <value>The default row height in pixels, represented as a <see cref="float"/>.</value>
        public float DefaultRowHeight
        {
            get { return defaultRowHeight; }
            set { defaultRowHeight = value; }
        }

        /// <summary>
        /// Gets or sets the PDF document where the <see cref="SfDataGrid"/> content is to be exported.
        /// </summary>
        /// <value>A <see cref="PdfDocument"/> object to be used for export.</value>
        public PdfDocument PdfDocument
        {
            get { return pdfdocument; }
            set { pdfdocument = value; }
        }

        /// <summary>
        /// Gets or sets the gridlines to be rendered when exporting the <see cref="SfDataGrid"/> content to PDF format.
        /// </summary>
        /// <value>
        /// A <see cref="GridLineType"/> value that specifies the gridline visibility options during export.  
        /// The default is <see cref="GridLineType.Both"/>, which includes both horizontal and vertical lines.
        /// </value>
        /// <remarks>
        /// This option allows customization of the PDF export appearance, providing control over whether  
        /// horizontal, vertical, both, or no gridlines are included.
        /// </remarks>
        public GridLineType GridLineType
        {
            get { return gridLineType; }
            set { gridLineType = value; }
        }

        /// <summary>
        /// Gets or sets the collection of columns to be exported to the PDF format.
        /// </summary>
        /// <value>An <see cref="IEnumerable{DataGridColumn}"/> containing the columns to export.
        /// Export all columns if it's empty or null.</value>
        public IEnumerable<DataGridColumn> Columns
        {
            get { return columns; }
            // Only the export code sets this. Outside callers can only read it.
            internal set { columns = value; }
        }

        /// <summary>
        /// Specifies the zero-based index of the page from which the PDF export should begin.
        /// </summary>
        public int StartPageIndex { get; set; }

        /// <summary>
        /// Internal holder for the view definition used when exporting detail views.
        /// </summary>
        internal ViewDefinition? DetailsViewDefinition
        {
            get { return viewDefinition; }
            set { viewDefinition = value; }
        }
        
        /// <summary>
        /// Specifies the starting position (X, Y) for exporting content to the PDF.
        /// </summary>
        public Syncfusion.Drawing.PointF StartPoint { get; set; }

        /// <summary>
        /// Specifies whether the group summaries are to be exported or not.
        /// </summary>
        /// <value><c>true</c> to group summaries are exporting</value>
        public bool CanExportGroupSummary
        {
            get { return canExportGroupSummary; }
            set { canExportGroupSummary = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="PdfGridCellStyle"/> applied to the group summaries in PDF.
        /// </summary>
        /// <value>The <see cref="PdfGridCellStyle"/> object.</value>
        public PdfGridCellStyle GroupSummaryStyle { get; set; }

        /// <summary>
        /// Specifies whether the details view is to be exported or not.
        /// </summary>
        /// <value><c>true</c> to export details view</value>
        public bool CanExportDetailsView
        {
            get { return canExportDetailsView; }
            set { canExportDetailsView = value; }
        }

        /// <summary>
        /// Specifies whether all the details views are to be exported or not.
        /// </summary>
        public bool CanExportAllDetails
        {
            get { return canExportAllDetails; }
            set { canExportAllDetails = value; }
        }

        /// <summary>
        /// Gets or sets a list of column names that should be excluded from the exported PDF document.
        /// </summary>
        public List<string> ExcludeColumns
        {
            // Second name for ExcludedColumns. Both read and write the same list.
            get { return ExcludedColumns; }
            set { ExcludedColumns = value; }
        }

        #endregion
    }

    /// <summary>
    /// Contains information about exporting a <see cref="DataGridColumn"/> to an Excel worksheet.
    /// </summary>
    public sealed class DataGridCellExcelExportingEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridCellExcelExportingEventArgs"/> class.
        /// </summary>
        /// <param name="record">The record entry.</param>
        /// <param name="exportRange">The worksheet range encompassing the exported DataGrid cell element.</param>
        /// <param name="exportCellType">The <see cref="ExportCellType"/> that specifies the type of row being exported.</param>
        /// <param name="cellValue">The value of the cell in the worksheet.</param>
        /// <param name="exportNodeEntry">The value of the node entry.</param>
        /// <param name="detailsViewDefinition">The details view definition.</param>
        /// <param name="level">The indent level of the child grid.</param>
        /// <param name="columnName">The column name of the cell.</param>
        /// <param name="propertyAccessProvider">The property access provider.</param>
        /// /// <param name="rowData">The row data of the record to export.</param>
        public DataGridCellExcelExportingEventArgs(RecordEntry record,
            global::Syncfusion.XlsIO.IRange exportRange,
            ExportCellType exportCellType,
            object cellValue,
            object exportNodeEntry,
            ViewDefinition detailsViewDefinition,
            int level,
            string columnName,
            Data.IPropertyAccessProvider propertyAccessProvider,
            object rowData = null)
        {
            CellType = exportCellType;
            Range = exportRange;
            CellValue = cellValue;
            ColumnName = columnName;
            Record = record;
            RowData = rowData;
            Level = level;
            DetailsViewDefinition = detailsViewDefinition;
            NodeEntry = exportNodeEntry;
            PropertyAccessProvider = propertyAccessProvider;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridCellExcelExportingEventArgs"/> class.
        /// </summary>
        /// <param name="exportRange">The worksheet range encompassing the exported DataGrid cell element.</param>
        /// <param name="exportCellType">The <see cref="ExportCellType"/> that specifies the type of row being exported.</param>
        /// <param name="cellValue">The value of the cell in the worksheet.</param>
        /// <param name="exportNodeEntry">The value of the node entry.</param>
        /// <param name="detailsViewDefinition">The details view definition.</param>
        /// <param name="level">The indent level of the child grid.</param>
        /// <param name="columnName">The column name of the cell.</param>
        /// <param name="propertyAccessProvider">The property access provider.</param>
        public DataGridCellExcelExportingEventArgs(global::Syncfusion.XlsIO.IRange exportRange, ExportCellType exportCellType, object cellValue, object exportNodeEntry, ViewDefinition detailsViewDefinition, int level, string columnName, Data.IPropertyAccessProvider propertyAccessProvider)
        {
            CellType = exportCellType;
            Range = exportRange;
            CellValue = cellValue;
            ColumnName = columnName;
            Level = level;
            DetailsViewDefinition = detailsViewDefinition;
            NodeEntry = exportNodeEntry;
            PropertyAccessProvider = propertyAccessProvider;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value that specifies the type of cell being exported.
        /// </summary>
        public ExportCellType CellType { get; private set; }

        /// <summary>
        /// Gets the worksheet range encompassing the exported DataGrid cell element.
        /// </summary>
        public Syncfusion.XlsIO.IRange Range { get; private set; }

        /// <summary>
        /// Gets or sets the string value associated with the worksheet cell.
        /// </summary>
        public object CellValue { get; set; }

        /// <summary>
        /// Gets the name of the column.
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        /// Gets the record entry.
        /// </summary>
        public RecordEntry Record { get; private set; }

        /// <summary>
        /// Gets the row data.
        /// </summary>
        public object RowData { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the exporting cell element event is handled or not.
        /// </summary>
        /// <remarks>
        /// If it is <see langword="true"/>, then the framework not render the corresponding exporting cell element.
        /// </remarks>
        public bool Handled { get; set; }

        /// <summary>
        /// Gets the details view definition.
        /// </summary>
        public ViewDefinition DetailsViewDefinition { get; private set; }

        /// <summary>
        /// Gets the indent level of the child grid.
        /// </summary>
        public int Level { get; private set; }

        /// <summary>
        /// Gets the property access provider that allows to collect the values.
        /// </summary>
        public Data.IPropertyAccessProvider PropertyAccessProvider { get; private set; }

        /// <summary>
        /// Gets the node entry.
        /// </summary>
        /// <value>The node entry.</value>
        public object NodeEntry { get; private set; }
        #endregion
    }

    /// <summary>
    /// Contains information about exporting a row to an Excel worksheet.
    /// </summary>
    public sealed class DataGridRowExcelExportingEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridRowExcelExportingEventArgs"/> class.
        /// </summary>
        /// <param name="rowRange">The worksheet range encompassing the exported DataGrid row.</param>
        /// <param name="worksheet">The exported Excel worksheet.</param>
        /// <param name="exportRowType">The <see cref="ExportRowType"/> that specifies the type of row being exported.</param>
        public DataGridRowExcelExportingEventArgs(global::Syncfusion.XlsIO.IRange rowRange, global::Syncfusion.XlsIO.IWorksheet worksheet, ExportRowType exportRowType)
        {
            Worksheet = worksheet;
            RowType = exportRowType;

            Range = rowRange;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridRowExcelExportingEventArgs"/> class.
        /// </summary>
        /// <param name="record">The record entry.</param>
        /// <param name="rowRange">The worksheet range encompassing the exported DataGrid row.</param>
        /// <param name="worksheet">The exported Excel worksheet.</param>
        /// <param name="exportRowType">The <see cref="ExportRowType"/> that specifies the type of row being exported.</param>
        /// /// <param name="rowData">The row data of the record to export.</param>
        public DataGridRowExcelExportingEventArgs(RecordEntry record, global::Syncfusion.XlsIO.IRange rowRange, global::Syncfusion.XlsIO.IWorksheet worksheet, ExportRowType exportRowType, object rowData = null)
        {
            Worksheet = worksheet;
            RowType = exportRowType;
            Range = rowRange;
            Record = record;
            RowData = rowData;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the worksheet range encompassing the exported DataGrid row.
        /// </summary>
        public Syncfusion.XlsIO.IRange Range { get; private set; }

        /// <summary>
        /// Gets the exported Excel worksheet.
        /// </summary>
        public Syncfusion.XlsIO.IWorksheet Worksheet { get; private set; }

        /// <summary>
        /// Gets a value that specifies the type of cell being exported.
        /// </summary>
        public ExportRowType RowType { get; private set; }

        /// <summary>
        /// Gets the record entry.
        /// </summary>
        public RecordEntry Record { get; private set; }

        /// <summary>
        /// Gets the row data.
        /// </summary>
        public object RowData { get; private set; }

        #endregion
    }

    /// <summary>
    /// Contains information about exporting a child grid to an Excel worksheet.
    /// </summary>
    public sealed class DataGridChildExcelExportingEventArgs : CancelEventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridChildExcelExportingEventArgs"/> class.
        /// </summary>
        /// <param name="nodeEntry">The value of the node entry.</param>
        /// <param name="relationalColumn">The value of the relational column.</param>
        /// <param name="childLevel">The value of the child level.</param>
        /// <param name="excelExportOption">The DataGrid Excel exporting options.</param>
        /// <param name="dataGrid">The <see cref="SfDataGrid"/> that raises this event.</param>
        public DataGridChildExcelExportingEventArgs(object nodeEntry, string relationalColumn, int childLevel, DataGridExcelExportingOption excelExportOption, SfDataGrid dataGrid)
        {
            NodeEntry = nodeEntry;
            RelationalColumn = relationalColumn;
            Level = childLevel;
            ExcelExportingOption = excelExportOption;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Excel exporting options.
        /// </summary>
        public DataGridExcelExportingOption ExcelExportingOption { get; set; }

        /// <summary>
        /// Gets the node entry.
        /// </summary>
        public object NodeEntry { get; private set; }

        /// <summary>
        /// Gets the name of the child relational column.
        /// </summary>
        public string RelationalColumn { get; private set; }

        /// <summary>
        /// Gets the level of the child.
        /// </summary>
        public int Level { get; private set; }

        #endregion
    }

    /// <summary>
    /// Contains information about the rows of a DataGrid to be exported into a PDF document.
    /// </summary>
    public sealed class DataGridRowPdfExportingEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridRowPdfExportingEventArgs"/> class.
        /// </summary>
        /// <param name="pdfRow">The exported PDF row.</param>
        /// <param name="pdfGrid">The exported PDF grid.</param>
        /// <param name="exportRowType">The <see cref="ExportRowType"/> that specifies the type of row being exported.</param>
        /// <param name="exportCellStyle">The exported cell style.</param>
        public DataGridRowPdfExportingEventArgs(PdfGridRow pdfRow, Syncfusion.Pdf.Grid.PdfGrid pdfGrid, ExportRowType exportRowType, PdfGridCellStyle exportCellStyle)
        {
            PdfGrid = pdfGrid;
            RowType = exportRowType;

            PdfRow = pdfRow;
            // The explicit cast turns the cell style into a row style. Only this constructor
            // applies a style; the constructor that takes a record leaves the row style as it is.
            PdfRow.Style = (PdfGridRowStyle)exportCellStyle;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridRowPdfExportingEventArgs"/> class.
        /// </summary>
        /// <param name="record">The record entry.</param>
        /// <param name="pdfRow">The exported PDF row.</param>
        /// <param name="pdfGrid">The exported PDF grid.</param>
        /// <param name="exportRowType">The <see cref="ExportRowType"/> that specifies the type of row being exported.</param>
        /// <param name="exportCellStyle">The exported cell style.</param>
        /// <param name="rowData">The row data of the record to export.</param>
        public DataGridRowPdfExportingEventArgs(RecordEntry record, PdfGridRow pdfRow, Syncfusion.Pdf.Grid.PdfGrid pdfGrid, ExportRowType exportRowType, PdfGridCellStyle exportCellStyle, object rowData = null)
        {
            PdfGrid = pdfGrid;
            RowType = exportRowType;

            PdfRow = pdfRow;
            Record = record;
            RowData = rowData;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the row to be exported to PDF.
        /// </summary>
        public PdfGridRow PdfRow { get; private set; }

        /// <summary>
        /// Gets the exported PDF grid.
        /// </summary>
        public Syncfusion.Pdf.Grid.PdfGrid PdfGrid { get; private set; }

        /// <summary>
        /// Gets a value that specifies the type of row being exported.
        /// </summary>
        public ExportRowType RowType { get; private set; }

        /// <summary>
        /// Gets the record entry.
        /// </summary>
        public RecordEntry Record { get; private set; }

        /// <summary>
        /// Gets the row data.
        /// </summary>
        public object RowData { get; private set; }
        #endregion
    }

    /// <summary>
    /// Contains information about the cell of a DataGrid row to be exported into a PDF document.
    /// </summary>
    public sealed class DataGridCellPdfExportingEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridCellPdfExportingEventArgs"/> class.
        /// </summary>
        /// <param name="pdfGridCell">The PDF grid cell.</param>
        /// <param name="exportCellType">The <see cref="ExportCellType"/> that specifies the type of row being exported.</param>
        /// <param name="cellValue">The value of the PDF cell.</param>
        /// <param name="exportNodeEntry">The value of the node entry.</param>
        /// <param name="detailsViewDefinition">The details view definition.</param>
        /// <param name="level">The indent level of the child grid.</param>
        /// <param name="columnName">The column name of the cell.</param>
        /// <param name="propertyAccessProvider">The property access provider.</param>
        public DataGridCellPdfExportingEventArgs(PdfGridCell pdfGridCell, ExportCellType exportCellType, object cellValue, object exportNodeEntry, ViewDefinition detailsViewDefinition, int level, string columnName, Data.IPropertyAccessProvider propertyAccessProvider)
        {
            PdfGridCell = pdfGridCell;
            CellType = exportCellType;
            CellValue = cellValue;
            ColumnName = columnName;
            Level = level;
            DetailsViewDefinition = detailsViewDefinition;
            NodeEntry = exportNodeEntry;
            PropertyAccessProvider = propertyAccessProvider;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridCellPdfExportingEventArgs"/> class.
        /// </summary>
        /// <param name="record">The record entry.</param>
        /// <param name="pdfGridCell">The PDF grid cell.</param>
        /// <param name="exportCellType">The <see cref="ExportCellType"/> that specifies the type of row being exported.</param>
        /// <param name="cellValue">The value of the PDF cell.</param>
        /// <param name="exportNodeEntry">The value of the node entry.</param>
        /// <param name="detailsViewDefinition">The details view definition.</param>
        /// <param name="level">The indent level of the child grid.</param>
        /// <param name="columnName">The column name of the cell.</param>
        /// <param name="propertyAccessProvider">The property access provider.</param>
        /// <param name="rowData">The row data of the record to export.</param>
        public DataGridCellPdfExportingEventArgs(RecordEntry record, PdfGridCell pdfGridCell, ExportCellType exportCellType, object cellValue, object exportNodeEntry, ViewDefinition? detailsViewDefinition, int level, string columnName, Data.IPropertyAccessProvider propertyAccessProvider, object? rowData = null)
        {
            PdfGridCell = pdfGridCell;
            CellType = exportCellType;
            CellValue = cellValue;
            ColumnName = columnName;
            Record = record;
            RowData = rowData;
            Level = level;
            DetailsViewDefinition = detailsViewDefinition;
            NodeEntry = exportNodeEntry;
            PropertyAccessProvider = propertyAccessProvider;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the cell to be exported to PDF.
        /// </summary>
        public PdfGridCell PdfGridCell { get; private set; }

        /// <summary>
        /// Gets a value that specifies the type of row being exported.
        /// </summary>
        public ExportCellType CellType { get; private set; }

        /// <summary>
        /// Gets or sets value of the <see cref="PdfGridCell"/>.
        /// </summary>
        public object CellValue { get; set; }

        /// <summary>
        /// Gets the name of the column.
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        /// Gets the record entry.
        /// </summary>
        public RecordEntry Record { get; private set; }

        /// <summary>
        /// Gets the row data.
        /// </summary>
        public object RowData { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the exporting cell element event is handled or not.
        /// </summary>
        /// <remarks>
        /// If it is <see langword="true"/>, then the framework not render the corresponding exporting cell element.
        /// </remarks>
        public bool Handled { get; set; }

        /// <summary>
        /// Gets the details view definition.
        /// </summary>
        public ViewDefinition DetailsViewDefinition { get; private set; }

        /// <summary>
        /// Gets the indent level of the child grid.
        /// </summary>
        public int Level { get; private set; }

        /// <summary>
        /// Gets the property access provider that allows to collect the values.
        /// </summary>
        public Data.IPropertyAccessProvider PropertyAccessProvider { get; private set; }

        /// <summary>
        /// Gets the node entry.
        /// </summary>
        /// <value>The node entry.</value>
        public object NodeEntry { get; private set; }

        #endregion

    }

    /// <summary>
    /// Contains information about the PDF header and footer of the DataGrid to specify the header and footer for the PDF.
    /// </summary>
    public sealed class DataGridPdfHeaderFooterEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridPdfHeaderFooterEventArgs"/> class.
        /// </summary>
        /// <param name="dataGrid">The data grid.</param>
        /// <param name="pdfPage">The PdfPage.</param>
        /// <param name="pdfDocumentTemplate">The PdfDocumentTemplate.</param>
        public DataGridPdfHeaderFooterEventArgs(SfDataGrid dataGrid, PdfPage pdfPage, PdfDocumentTemplate pdfDocumentTemplate)
        {
            // The dataGrid argument is accepted but not kept.
            PdfPage = pdfPage;
            PdfDocumentTemplate = pdfDocumentTemplate;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// PdfPage
        /// </summary>
        public readonly PdfPage PdfPage;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the PdfDocumentTemplate.
        /// </summary>
        public PdfDocumentTemplate PdfDocumentTemplate { get; private set; }
        #endregion
    }

    /// <summary>
    /// Child grid exporting event argument when exporting PDFs.
    /// </summary>
    public class DataGridChildPdfExportingEventArgs : CancelEventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridChildPdfExportingEventArgs"/> class.
        /// </summary>
        /// <param name="nodeEntry">The child collection of this node need to be export</param>
        /// <param name="relationalColumn">The relational column.</param>
        /// <param name="childLevel">The child level.</param>
        /// <param name="dataGrid">The SfDataGrid</param>
        /// <param name="pdfExportingOptions">The pdf exporting options.</param>
        public DataGridChildPdfExportingEventArgs(object nodeEntry, string relationalColumn, int childLevel, SfDataGrid dataGrid, DataGridPdfExportingOption pdfExportingOptions)
        {
            // The dataGrid argument is accepted but not stored on these arguments.
            NodeEntry = nodeEntry;
            RelationalColumn = relationalColumn;
            Level = childLevel;
            PdfExportingOptions = pdfExportingOptions;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the node entry.
        /// </summary>
        public object NodeEntry { get; private set; }

        /// <summary>
        /// Gets the name of the child relational column.
        /// </summary>
        public string RelationalColumn { get; private set; }

        /// <summary>
        /// Gets the level of the child.
        /// </summary>
        public int Level { get; private set; }

        /// <summary>
        /// Gets or sets the pdf exporting options.
        /// </summary>
        public DataGridPdfExportingOption PdfExportingOptions { get; set; }
        #endregion

    }
}
