namespace Syncfusion.Maui.DataGrid.Exporting
{
    /// <summary>
    /// Specifies the mode for exporting data using the export text mode.
    /// </summary>
    public enum ExportMode
    {
        /// <summary>
        /// Exports data using the text mode.
        /// </summary>
        Text,

        /// <summary>
        /// Exports data using the value mode.
        /// </summary>
        Value
    }

    /// <summary>
    /// Specifies the type of row being exported.
    /// </summary>
    public enum ExportRowType
    {
        /// <summary>
        /// A record row, i.e row with record cells, that corresponds to each record.
        /// </summary>
        RecordRow = 0,

        /// <summary>
        /// A group caption summary row.
        /// </summary>
        CaptionSummaryRow,      

        /// <summary>
        /// A top table summary row.
        /// </summary>
        TopTableSummaryRow,

        /// <summary>
        /// A bottom table summary row.
        /// </summary>
        BottomTableSummaryRow,

        /// <summary>
        /// A group summary row
        /// </summary>
        GroupSummaryRow,

        /// <summary>
        /// An unbound row
        /// </summary>
        UnboundRow
    }

    /// <summary>
    /// Specifies the type of cell being exported.
    /// </summary>
    public enum ExportCellType
    {
        /// <summary>
        /// A header cell type.
        /// </summary>
        HeaderCell,

        /// <summary>
        /// A record cell type.
        /// </summary>
        RecordCell,

        /// <summary>
        /// A group caption summary cell type.
        /// </summary>
        GroupCaptionCell,

        /// <summary>
        /// A top table summary cell type.
        /// </summary>
        TopTableSummaryCell,

        /// <summary>
        /// A bottom table summary cell type.
        /// </summary>
        BottomTableSummaryCell,

        /// <summary>
        /// An indent cell type.
        /// </summary>
        IndentCell,
        
        /// <summary>
        /// A group summary cell type.
        /// </summary>
        GroupSummaryCell,

        /// <summary>
        /// A fixed top unbound cell type.
        /// </summary>
        FixedTopUnboundCell,

        /// <summary>
        /// A top unbound cell type.
        /// </summary>
        TopUnboundCell,

        /// <summary>
        /// A fixed bottom unbound cell type.
        /// </summary>
        FixedBottomUnboundCell,

        /// <summary>
        /// A bottom unbound cell type.
        /// </summary>
        BottomUnboundCell,

        /// <summary>
        /// A stacked header cell type.
        /// </summary>
        StackedHeaderCell
    }

    /// <summary>
    /// Specifies the types of gridlines that can be displayed or exported in the <see cref="SfDataGrid"/>.
    /// </summary>
    /// <remarks>
    /// This enumeration is primarily used when exporting the grid to external formats such as Excel or PDF to control the visibility of gridlines.
    /// </remarks>
    public enum GridLineType
    {
        /// <summary>
        /// Specifies that only horizontal gridlines should be displayed or exported.
        /// </summary>
        Horizontal,

        /// <summary>
        /// Specifies that only vertical gridlines should be displayed or exported.
        /// </summary>
        Vertical,

        /// <summary>
        /// Specifies that both horizontal and vertical gridlines should be displayed or exported.
        /// </summary>
        Both,

        /// <summary>
        /// Specifies that no gridlines should be displayed or exported.
        /// </summary>
        None,
    }
}
