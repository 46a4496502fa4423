/*
 * Writes an SfDataGrid's contents into an XlsIO worksheet. The public ExportToExcel overloads
 * obtain or create the target sheet. ExportExcelToWorkSheet, or ExportSelectedRowsToWorkSheet for
 * a selection, then sets column widths and headers and writes, top to bottom: unbound rows and
 * table summaries above the data, the records or nested group blocks, then the matching blocks
 * below, an optional auto-filter and the last unbound rows. Every writer shares one
 * DataGridExcelExportingOption whose ExcelRowIndex and ExcelColumnIndex act as a cursor, so the
 * order of calls fixes the sheet layout. Records can expand into details-view grids, exported
 * recursively with an indented child option, and groups into caption rows, records and group
 * summaries with optional row outlining. CellExporting, RowExporting and
 * DataGridChildExcelExporting let handlers replace or suppress cell values, see written rows, or
 * cancel a child grid.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.DataGrid.Helper;
using Syncfusion.XlsIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Drawing = Syncfusion.Drawing;
using Microsoft.Maui;
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Maui.Data;

namespace Syncfusion.Maui.DataGrid.Exporting
{
    /// <summary>
    /// Provides method and events to perform Excel exporting operations.
    /// </summary>
    /// <example>
    /// 
    /// The following example shows how to export the <see cref="SfDataGrid"/> to Excel.
    /// 
    /// 1. Create an Excel exporting controller and define the Excel exporting options:
    /// <code>
    /// DataGridExcelExportingController excelExportingController = new DataGridExcelExportingController();
    /// DataGridExcelExportingOption excelExportingOptions = new DataGridExcelExportingOption();
    /// </code>
    /// 
    /// 2. To export the <see cref="SfDataGrid"/> to Excel with ExportingController, you need to call ExportToExcel method by passing <see cref="SfDataGrid"/> and ExportingOptions.
    /// <code>
    /// IXlsIOEngine excelEngine = excelExportingController.ExportToExcel(dataGrid, excelExportingOptions);
    /// </code>
    /// 3. Get the instance of <see cref="IWorkbook"/> from the excel engine:
    /// <code>
    /// IWorkbook workBook = excelEngine.Excel.Workbooks[0];
    /// </code>
    /// 
    /// 4. Save the Excel file in the disk or as stream, and open the file to see the exported output:
    /// 5. You can use the SaveAndReturnStream method, as shown in the below code example, to save the file as a Stream object and convert to a byte array that returns from the method.
    /// <code>
    /// MemoryStream stream = await workBook.SaveAndReturnStream(ExcelVersion.Excel16);
    /// excelEngine.Dispose();
    /// </code>
    /// 
    /// <para>You can call it using async and await in the following way.</para>
    /// <code>
    /// MemoryStream stream = await workBook.SaveAndReturnStream(ExcelVersion.Excel16);
    /// excelEngine.Dispose();
    /// </code>
    /// 
    /// </example>
    [SuppressMessage("Design", "CA1506:Avoid excessive class coupling", Justification = "Designed based on UWP control.")]
    public class DataGridExcelExportingController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridExcelExportingController"/> class.
        /// </summary>
        public DataGridExcelExportingController()
        {
        }

        #region Events

        /// <summary>
        /// Occurs when cell value is exporting.
        /// </summary>
        /// <example>
        /// 
        /// The following example demonstrates, how the CellExporting event handled to change the cell color excel range.
        /// 
        /// <code> 
        /// private void ExcelExportingController_CellExporting(object sender, DataGridCellExcelExportingEventArgs e)
        /// {
        /// // It illustrates to change the ProductName column cell color in excel sheet  
        ///     if (e.CellType == ExportCellType.RecordCell && e.CellValue != null)
        ///     {
        ///        if (e.ColumnName == "ProductName")
        ///        {
        ///            excelengine.Excel.Workbooks[0].Worksheets[0].Range[e.Range.Row, e.Range.Column].CellStyle.Color = System.Drawing.Color.LightBlue;
        ///        }
        ///     }
        /// }
        /// </code>
        /// </example>
        public event EventHandler<DataGridCellExcelExportingEventArgs> CellExporting;

        /// <summary>
        /// Occurs when row export is exporting.
        /// </summary>
        public event EventHandler<DataGridRowExcelExportingEventArgs> RowExporting;

        /// <summary>
        /// Occurs when DataGrid child exporting is exporting.
        /// </summary>
        public event EventHandler<DataGridChildExcelExportingEventArgs> DataGridChildExcelExporting;

        #endregion

        #region Methods

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> to Excel.
        /// </summary>
        /// <param name="dataGrid">The <see cref="SfDataGrid"/>.</param>
        /// <returns>An <see cref="ExcelEngine"/> object representing exported grid.</returns>
        /// <example>
        /// The following example shows how to export the <see cref="SfDataGrid"/> to excel.
        /// <code> 
        /// ExcelEngine excelEngine = excelExportingController.ExportToExcel(dataGrid);
        /// IWorkbook workBook = excelEngine.Excel.Workbooks[0];
        /// await workBook.SaveAndCloseAsync("Excel.xlsx")
        /// </code>
        /// </example>
        public ExcelEngine ExportToExcel(SfDataGrid dataGrid)
        {
            // Passes the grid's current View and a newly constructed option object, so this call
            // starts from that object's initial state rather than from cursors or a sheet left on
            // an option used before.
            return this.ExportToExcel(dataGrid, dataGrid.View, new DataGridExcelExportingOption());
        }

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> to Excel.
        /// </summary>
        /// <param name="dataGrid">The <see cref="SfDataGrid"/>.</param>
        /// <param name="exportOption"><see cref="DataGridExcelExportingOption"/> to configure the Excel exporting options.</param>
        /// <returns>An <see cref="ExcelEngine"/> object representing exported grid.</returns>
        public ExcelEngine ExportToExcel(SfDataGrid dataGrid, DataGridExcelExportingOption exportOption)
        {
            // Uses dataGrid.View as the source of rows and groups. The caller's option object is
            // changed during export (Sheet, cursors, Columns and some flags), so reusing it for a
            // second export continues from where the first one stopped.
            return this.ExportToExcel(dataGrid, dataGrid.View, exportOption);
        }

        /// <summary>
        /// Exports the selected rows in <see cref="SfDataGrid"/> to Excel.
        /// </summary>
        /// <param name="dataGrid">The <see cref="SfDataGrid"/>.</param>
        /// <param name="selectedItems">Selected model items from <see cref="SfDataGrid.SelectedItems"/>.</param>
        /// <param name="exportOption"><see cref="DataGridExcelExportingOption"/> to configure the Excel exporting options.</param>
        /// <returns>An <see cref="ExcelEngine"/> object representing exported grid.</returns>
        public ExcelEngine ExportToExcel(SfDataGrid dataGrid, ObservableCollection<object> selectedItems, DataGridExcelExportingOption exportOption = null)
        {
            // A missing option is replaced by a default one, so a selection can be exported
            // without any configuration; this path goes through ExportSelectedRowsToExcel instead
            // of the full-grid export.
            if (exportOption == null)
            {
                exportOption = new DataGridExcelExportingOption();
            }

            return this.ExportSelectedRowsToExcel(dataGrid, selectedItems, exportOption);
        }

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> to Excel worksheet.
        /// </summary>
        /// <param name="dataGrid">The <see cref="SfDataGrid"/> to be exported.</param>
        /// <param name="collectionView"><see cref="CollectionView"/> of the datagrid. In case of <see cref="SfDataGrid.View?.DisplayElements"/> is null, null should be passed.</param>
        /// <param name="exportingOption"><see cref="DataGridExcelExportingOption"/> to configure the ExcelExporing Options.</param>
        /// <param name="worksheet">An exported grid will be converted into the provided worksheet.</param>
        /// <returns>An exported worksheet.</returns>
        public IWorksheet ExportToExcel(SfDataGrid dataGrid, ICollectionViewAdv collectionView, DataGridExcelExportingOption exportingOption, IWorksheet worksheet)
        {
            // Setting Sheet first makes the export write into the caller's worksheet. No
            // ExcelEngine is created on this path, so the workbook that holds the sheet stays with
            // the caller, and the same worksheet instance is returned.
            exportingOption.Sheet = worksheet;
            this.ExportExcelToWorkSheet(dataGrid, collectionView, exportingOption);
            return worksheet;
        }

        /// <summary>
        /// Creates the engine and, unless the option already names a sheet, a one-sheet workbook
        /// whose first worksheet becomes exportingOption.Sheet; the later steps find their target
        /// through that property. When a sheet is already set, the new engine gets no workbook of
        /// its own and output goes to the existing sheet.
        /// </summary>
        internal ExcelEngine CreateExcelEngineAndWorkBook(DataGridExcelExportingOption exportingOption)
        {
            ExcelEngine excelEngine = new ExcelEngine();
            IApplication application = excelEngine.Excel;
            // DefaultVersion and the new workbook's Version both take ExcelVersion, so the created
            // workbook matches the file format the caller asked for.
            application.DefaultVersion = exportingOption.ExcelVersion;
            IWorksheet sheet;
            if (exportingOption.Sheet == null)
            {
                IWorkbook workBook = application.Workbooks.Create(1);
                workBook.Version = exportingOption.ExcelVersion;
                sheet = workBook.Worksheets[0];
                exportingOption.Sheet = sheet;
            }
            else
            {
                sheet = exportingOption.Sheet;
            }

            return excelEngine;
        }

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> to Excel.
        /// </summary>
        /// <param name="dataGrid">The <see cref="SfDataGrid"/>.</param>
        /// <param name="collectionView"><see cref="CollectionView"/> of the datagrid. In case of <see cref="SfDataGrid.View?.DisplayElements"/> is null, null should be passed.</param>
        /// <param name="exportingOption"><see cref="DataGridExcelExportingOption"/> to configure the ExcelExporing Options.</param>
        /// <returns>An <see cref="ExcelEngine"/> object representing exported grid.</returns>
        /// <example>
        /// The following example shows how to export the <see cref="SfDataGrid"/> to Excel.
        /// <code> 
        /// ExcelEngine excelEngine = excelExportingController.ExportToExcel(dataGrid, dataGrid.View, excelExportingOptions);
        /// IWorkbook workBook = excelEngine.Excel.Workbooks[0];
        /// workBook.SaveAndCloseAsync("Excel.xlsx")
        /// </code>
        /// </example>
        public ExcelEngine ExportToExcel(SfDataGrid dataGrid, ICollectionViewAdv collectionView, DataGridExcelExportingOption exportingOption)
        {
            // The engine is created before any writing because CreateExcelEngineAndWorkBook is
            // what fills exportingOption.Sheet, which CreateExcelWorkSheet dereferences at once.
            ExcelEngine excelEngine = this.CreateExcelEngineAndWorkBook(exportingOption);

            this.ExportExcelToWorkSheet(dataGrid, collectionView, exportingOption);
            return excelEngine;
        }

        internal ExcelEngine ExportSelectedRowsToExcel(SfDataGrid dataGrid, ObservableCollection<object> selectedItems, DataGridExcelExportingOption exportingOption)
        {
            // Same engine setup as the full export; only the source of rows differs.
            var excelEngine = this.CreateExcelEngineAndWorkBook(exportingOption);

            this.ExportSelectedRowsToWorkSheet(dataGrid, selectedItems, exportingOption);
            return excelEngine;
        }

        internal void CreateExcelWorkSheet(SfDataGrid dataGrid, DataGridExcelExportingOption exportOption)
        {
            // Puts outline summary rows above, and summary columns to the left of, their detail
            // rows. This matches the layout written later, where a group caption row sits above
            // the rows that ExportGroupsToExcel groups under it.
            exportOption.Sheet.PageSetup.IsSummaryColumnRight = false;
            exportOption.Sheet.PageSetup.IsSummaryRowBelow = false;
            // Clamps the cursor to the configured start. A fresh option begins at StartRowIndex
            // and StartColumnIndex, while a cursor already at or past the start, as on a reused
            // option or a details child option, keeps its position.
            if (exportOption.ExcelRowIndex < exportOption.StartRowIndex)
                exportOption.ExcelRowIndex = exportOption.StartRowIndex;
            if (exportOption.ExcelColumnIndex < exportOption.StartColumnIndex)
                exportOption.ExcelColumnIndex = exportOption.StartColumnIndex;

            // Columns is a deferred LINQ query: dataGrid.Columns minus those whose MappingName is
            // in ExcludedColumns. Every later Count() and ElementAt() re-evaluates it against the
            // lists as they are at that moment. Example: columns A, B, C with ExcludedColumns {B}
            // give A and C, written to consecutive sheet columns.
            exportOption.Columns = dataGrid.Columns.Where(column => !exportOption.ExcludedColumns.Contains(column.MappingName));
            // With every column excluded nothing is written, not even widths or a header; the
            // export methods check Count() again afterwards and stop.
            if (exportOption.Columns.Count() == 0)
            {
                return;
            }
            // Either copies each column's on-screen width (see SetColumnWidth) or gives the whole
            // exported block one DefaultColumnWidth in pixels, starting at the column cursor.
            if (exportOption.CanExportColumnWidth)
            {
                SetColumnWidth(dataGrid, exportOption.Columns, exportOption.Sheet, exportOption.ExcelColumnIndex, exportOption.ExcludedColumns);
            }
            else
            {
                exportOption.Sheet.SetColumnWidthInPixels(exportOption.ExcelColumnIndex, exportOption.Columns.Count(), exportOption.DefaultColumnWidth);
            }

            // The header is written before any data and moves ExcelRowIndex past itself and past
            // any stacked header rows, so all later rows start below it.
            if (exportOption.CanExportHeader)
            {
                ExportHeaderToExcel(dataGrid, exportOption);
            }
        }

        internal void ExportExcelToWorkSheet(SfDataGrid dataGrid, ICollectionViewAdv collectionView, DataGridExcelExportingOption exportOption)
        {
            // Widths and header come first, so even a grid with no records exports its header row
            // before the early return below.
            CreateExcelWorkSheet(dataGrid, exportOption);

            // Stops after the header when there is no view, the view has no records, or no columns
            // remain; Records is read as RecordsListBase to get its Count.
            if (collectionView is null || ((RecordsListBase)collectionView.Records).Count == 0 || exportOption.Columns.Count() == 0)
            {
                return;
            }

            if (exportOption.CanExportUnboundRows)
            {
                // Blocks around the data are written in a fixed order, each moving ExcelRowIndex
                // down: unbound rows checked by FixedTop, top table summaries, unbound rows
                // checked by Top, then the data. The position and flag passed select the rows
                // through ExportingHelper.GetUnboundRows.
                if (dataGrid.UnboundRows.Any(x => x.Position == DataGridUnboundRowPosition.FixedTop))
                {
                    this.ExportUnboundRowsToExcel(dataGrid, collectionView, exportOption.Sheet, exportOption, DataGridUnboundRowPosition.Top, false);
                }
            }

            // Any details view definition turns outlining on for this option;
            // ExportDetailsViewToExcel then reads IsExpanded and skips the child grids of
            // collapsed records.
            if (dataGrid.DetailsViewDefinition.Count > 0)
            {
                exportOption.CanAllowOutlining = true;
            }

            // TableSummaryPosition is a mode switch read by ExportTableSummariesToExcel. It is set
            // to Top here and to Bottom after the records, so one method writes both blocks.
            if (exportOption.CanExportTableSummary)
            {
                exportOption.TableSummaryPosition = SummaryRowPosition.Top;
                this.ExportTableSummariesToExcel(dataGrid, collectionView, exportOption.Sheet, exportOption);
            }

            if (exportOption.CanExportUnboundRows)
            {
                if (dataGrid.UnboundRows.Any(x => x.Position == DataGridUnboundRowPosition.Top))
                {
                    this.ExportUnboundRowsToExcel(dataGrid, collectionView, exportOption.Sheet, exportOption, DataGridUnboundRowPosition.Top, true);
                }
            }

            // pagedView stays null for a view that is not paged, which sends it to the plain
            // record export in the last branch.
            var pagedView = collectionView as PagedCollectionView;

            // Grouped output is chosen when CanExportGroup allows it. That check already rules out
            // a paged view exported with CanExportAllPages, so such a view reaches the next branch
            // even when it has groups.
            if (CanExportGroup(collectionView, exportOption))
            {
                ExportGroupsToExcel(dataGrid, collectionView, exportOption);
            }
            else if (exportOption.CanExportAllPages && pagedView != null)
            {
                // Turns off group export on the caller's option object itself, so the flag stays
                // false for anything that reads this option afterwards.
                exportOption.CanExportGroups = false;

                // Without on-demand paging, the whole source list is passed as pagedRecords with
                // records null, so every page is written from the raw data items. With on-demand
                // paging, only the records the view has loaded are written.
                if (!pagedView.UseOnDemandPaging)
                    ExportRecordsToExcel(dataGrid, null, exportOption, pagedView.GetInternalList());
                else
                    ExportRecordsToExcel(dataGrid, collectionView.Records, exportOption);
            }
            else ExportRecordsToExcel(dataGrid, collectionView.Records, exportOption);
            // Bottom unbound rows follow the records and come before the bottom table summaries.
            if (exportOption.CanExportUnboundRows)
            {
                if (dataGrid.UnboundRows.Any(x => x.Position == DataGridUnboundRowPosition.Bottom))
                {
                    this.ExportUnboundRowsToExcel(dataGrid, collectionView, exportOption.Sheet, exportOption, DataGridUnboundRowPosition.Bottom, false);
                }
            }

            if (exportOption.CanExportTableSummary)
            {
                exportOption.TableSummaryPosition = SummaryRowPosition.Bottom;
                this.ExportTableSummariesToExcel(dataGrid, collectionView, exportOption.Sheet, exportOption);
            }

            if (exportOption.CanAllowSortingAndFiltering)
            {
                // The filter range starts at StartRowIndex so the header row becomes the filter
                // row, and ends at the current cursor, which already sits one past the last
                // written row, and at the last exported column.
                var filterRange = exportOption.Sheet.Range[exportOption.StartRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + exportOption.Columns.Count() - 1];
                exportOption.Sheet.AutoFilters.FilterRange = filterRange;
            }

            // Rows checked by FixedBottom are written after the filter range has been computed, so
            // they play no part in its bounds.
            if (exportOption.CanExportUnboundRows)
            {
                if (dataGrid.UnboundRows.Any(x => x.Position == DataGridUnboundRowPosition.FixedBottom))
                {
                    this.ExportUnboundRowsToExcel(dataGrid, collectionView, exportOption.Sheet, exportOption, DataGridUnboundRowPosition.Bottom, true);
                }
            }
        }

        internal void ExportSelectedRowsToWorkSheet(SfDataGrid dataGrid, ObservableCollection<object> selectedItems, DataGridExcelExportingOption exportOption)
        {
            // An empty selection returns before CreateExcelWorkSheet, so the sheet gets neither a
            // header nor column widths.
            if (selectedItems.Count == 0)
            {
                return;
            }

            CreateExcelWorkSheet(dataGrid, exportOption);

            if (exportOption.Columns.Count() == 0)
            {
                return;
            }

            var pagedView = dataGrid.View as PagedCollectionView;

            // For a paged view that holds its whole source in memory, the full internal list is
            // handed over with records null instead of the selection; ExportRecordsToExcel writes
            // from that list only when CanExportAllPages is set.
            if (pagedView is not null && !pagedView.UseOnDemandPaging)
            {
                exportOption.CanExportGroups = false;
                ExportRecordsToExcel(dataGrid, null, exportOption, pagedView.GetInternalList());
            }
            else
            {
                // Walks the view's records in view order and keeps those whose Data is in
                // selectedItems, so rows come out in grid order, not in the order they were
                // selected. Contains on the ObservableCollection is a linear search for each
                // record.
                var selectedRecord = new RecordsList();
                foreach (var recordEntry in dataGrid.View.Records)
                {
                    if (selectedItems.Contains(recordEntry.Data))
                        selectedRecord.Add(recordEntry);
                }
                ExportRecordsToExcel(dataGrid, selectedRecord, exportOption);
            }
        }

        internal void ExportRecordsToExcel(SfDataGrid dataGrid, IRecordsEntryList records, DataGridExcelExportingOption exportOption, IEnumerable pagedRecords = null)
        {

            // pagedRecords is used only as an IList, because its rows are counted and read by
            // index below.
            IList pagedRecordsList = pagedRecords as IList;
            // The row count comes from records, else from the paged list, else 0. Example: 12
            // records with the cursor at row 3 give rows 3 to 14 the same height in one call.
            int recordsCount = records?.Count ?? pagedRecordsList?.Count ?? 0;
            if (exportOption.CanExportRowHeight)
                exportOption.Sheet.SetRowHeightInPixels(exportOption.ExcelRowIndex, recordsCount, dataGrid.RowHeight);
            else
                exportOption.Sheet.SetRowHeightInPixels(exportOption.ExcelRowIndex, recordsCount, exportOption.DefaultRowHeight);

            IRange rowArea;

            rowArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex + recordsCount - 1, exportOption.Columns.Count()];

            // An explicit RecordStyle takes precedence over the grid's own colours. Those colours
            // are copied only when CanApplyGridStyle is set, with the row background read as a
            // SolidColorBrush.
            if (exportOption.RecordStyle != null)
            {
                ApplyCellStyle(rowArea, exportOption.RecordStyle);
            }
            else if (exportOption.CanApplyGridStyle)
            {
                DataGridExportCellStyle recordStyle = new DataGridExportCellStyle();
                recordStyle.BackgroundColor = ((SolidColorBrush)dataGrid.DefaultStyle.RowBackground).Color;
                recordStyle.TextColor = dataGrid.DefaultStyle.RowTextColor;
                recordStyle.BorderColor = dataGrid.DefaultStyle.GridLineColor;
                this.ApplyCellStyle(rowArea, recordStyle);
            }

            // This branch handles ordinary record lists, including a paged view exported page by
            // page with CanExportAllPages off; the else branch handles the raw paged list.
            if (records != null && (pagedRecords == null || !exportOption.CanExportAllPages))
            {
                for (int recordIndex = 0; recordIndex < records.Count; recordIndex++)
                {
                    if (exportOption.Sheet != null)
                    {
                        if (exportOption.CanExportRowHeight)
                            exportOption.Sheet.SetRowHeightInPixels(exportOption.ExcelRowIndex, dataGrid.RowHeight);
                        else
                            exportOption.Sheet.SetRowHeightInPixels(exportOption.ExcelRowIndex, exportOption.DefaultRowHeight);
                        IRange recordArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.Columns.Count()];
                        // Alignment is set per column on a range that reaches from the current row
                        // down records.Count rows, so the cells below already carry it when they
                        // are written.
                        for (int columnIndex = 0; columnIndex < exportOption.Columns.Count(); columnIndex++)
                        {
                            IRange cellArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, exportOption.ExcelRowIndex + records.Count - 1, exportOption.ExcelColumnIndex + columnIndex];
                            this.SetColumnAlignment(exportOption.Columns.ElementAt(columnIndex), ExportCellType.RecordCell, cellArea);
                        }

                        if (exportOption.CanApplyGridStyle && exportOption.RecordStyle == null)
                        {
                            // With AlternationRowCount 2, recordIndex 1, 3 and 5 (the 2nd, 4th and
                            // 6th rows of this list) get AlternateRowBackground across the
                            // exported columns. Counting restarts with every call, so it restarts
                            // inside each bottom-level group.
                            if ((recordIndex + 1) % dataGrid.AlternationRowCount == 0 && dataGrid.DefaultStyle.IsAlternateRowBackground())
                            {
                                exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + exportOption.Columns.Count() - 1].CellStyle.Color = ExportingHelper.ConvertToExcelColor(((SolidColorBrush)dataGrid.DefaultStyle.AlternateRowBackground).Color);
                            }
                        }
                        // The row is filled before the cursor moves, because ExportRecordToExcel
                        // addresses its cells from exportOption.ExcelRowIndex; recordArea is only
                        // handed to RowExporting.
                        this.ExportRecordToExcel(dataGrid, records[recordIndex], recordArea, exportOption);
                        exportOption.ExcelRowIndex++;

                        // Details rows go directly under their parent row.
                        // ExportDetailsViewToExcel runs with the cursor already advanced and
                        // leaves it past the child grid, so the next record lands below the
                        // children.
                        if (dataGrid.DetailsViewDefinition != null && dataGrid.DetailsViewDefinition.Count > 0 && dataGrid.View != null && exportOption.CanExportDetailsView)
                        {
                            var itemProvider = dataGrid.View.GetPropertyAccessProvider();
                            this.ExportDetailsViewToExcel(dataGrid, records[recordIndex], exportOption.Sheet, exportOption, itemProvider);
                        }
                    }
                }
            }
            else if (pagedRecords != null && pagedRecordsList != null && exportOption.CanExportAllPages)
            {
                // Each item of the raw list becomes one row. recordEntry pairs it with the
                // RecordEntry at the same index when records is supplied, and it is reset to null
                // after every row, so a shorter records list never repeats its last entry.
                RecordEntry recordEntry = null;
                for (int pagedRecordIndex = 0; pagedRecordIndex < pagedRecordsList.Count; pagedRecordIndex++)
                {
                    IRange cellArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.Columns.Count()];

                    // Column alignment is set once, at the first item, over the whole block of
                    // pagedRecordsList.Count rows.
                    if (pagedRecordIndex == 0)
                    {
                        for (int columnIndex = 0; columnIndex < exportOption.Columns.Count(); columnIndex++)
                        {
                            IRange pageRecordCellArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, exportOption.ExcelRowIndex + pagedRecordsList.Count - 1, exportOption.ExcelColumnIndex + columnIndex];
                            this.SetColumnAlignment(exportOption.Columns.ElementAt(columnIndex), ExportCellType.RecordCell, pageRecordCellArea);
                        }
                    }
                    if (records != null && records.Count > pagedRecordIndex)
                    {
                        recordEntry = records[pagedRecordIndex];
                    }

                    this.ExportRecordToExcel(dataGrid, recordEntry, cellArea, exportOption, pagedRecordsList[pagedRecordIndex]);
                    exportOption.ExcelRowIndex++;
                    recordEntry = null;
                }
                pagedRecordsList = null;
            }
        }

        /// <summary> 
        /// Export Unbound Rows
        /// </summary>
        protected void ExportUnboundRowsToExcel(SfDataGrid dataGrid, ICollectionViewAdv view, IWorksheet sheet, DataGridExcelExportingOption exportOption, DataGridUnboundRowPosition position, bool belowSummary, ObservableCollection<DataGridUnboundRow> unBoundRows = null)
        {
            // An explicit unBoundRows collection replaces the rows the helper picks for this
            // position and belowSummary flag.
            IEnumerable<DataGridUnboundRow> gridUnboundRows = ExportingHelper.GetUnboundRows(dataGrid, position, belowSummary);
            gridUnboundRows = unBoundRows ?? gridUnboundRows;
            var celltype = GetUnboundCellType(position);

            IRange rowArea = null;
            rowArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.Columns.Count()];

            if (exportOption.UnboundRowStyle != null)
            {
                ApplyCellStyle(rowArea, exportOption.UnboundRowStyle);
            }
            else if (exportOption.CanApplyGridStyle)
            {
                DataGridExportCellStyle unboundRowStyle = new DataGridExportCellStyle();
                unboundRowStyle.BackgroundColor = (dataGrid.DefaultStyle.UnboundRowBackground as SolidColorBrush).Color;
                unboundRowStyle.TextColor = dataGrid.DefaultStyle.UnboundRowTextColor;
                unboundRowStyle.BorderColor = dataGrid.DefaultStyle.GridLineColor;
                this.ApplyCellStyle(rowArea, unboundRowStyle);
            }

            foreach (DataGridUnboundRow gridRow in gridUnboundRows)
            {
                // Every unbound row starts at StartColumnIndex, so a column cursor moved elsewhere
                // does not shift the rows that follow.
                exportOption.ExcelColumnIndex = exportOption.StartColumnIndex;
                this.ExportUnboundRowToExcel(dataGrid, sheet, exportOption, gridRow, celltype);

                exportOption.ExcelRowIndex++;
            }
        }

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> unbound row to Excel
        /// </summary>
        protected void ExportUnboundRowToExcel(SfDataGrid dataGrid, IWorksheet sheet, DataGridExcelExportingOption exportOption, DataGridUnboundRow gridUnboundRow, ExportCellType celltype)
        {
            // Row height follows dataGrid.RowHeight or DefaultRowHeight, as for records. The
            // cursors are then clamped to the start indexes in case this runs on an option whose
            // cursor has not been positioned yet.
            if (exportOption.CanExportRowHeight)
                exportOption.Sheet.SetRowHeightInPixels(exportOption.ExcelRowIndex, dataGrid.RowHeight);
            else
                exportOption.Sheet.SetRowHeightInPixels(exportOption.ExcelRowIndex, exportOption.DefaultRowHeight);

            if (exportOption.ExcelRowIndex < exportOption.StartRowIndex)
                exportOption.ExcelRowIndex = exportOption.StartRowIndex;

            if (exportOption.ExcelColumnIndex < exportOption.StartColumnIndex)
                exportOption.ExcelColumnIndex = exportOption.StartColumnIndex;

            for (int columnIndex = 0; columnIndex < exportOption.Columns.Count(); columnIndex++)
            {
                IRange rowCellArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex];
                DataGridColumn column = exportOption.Columns.ElementAt(columnIndex);
                this.SetColumnAlignment(exportOption.Columns.ElementAt(columnIndex), celltype, rowCellArea);
                this.ExportUnboundRowCellToExcel(dataGrid, rowCellArea, exportOption, gridUnboundRow, column);
            }
        }

        /// <summary>
        /// Exports the unbound row cell to Excel.
        /// </summary>
        /// <param name="grid">SfDataGrid</param>
        /// <param name="excelrange">Current CellArea in excel</param>
        /// <param name="excelExportingOptions">Excel exporting options</param>
        /// <param name="gridUnboundRow">Current unbound row</param>
        /// <param name="gridColumn">Current GridColumn to export</param>
        protected virtual void ExportUnboundRowCellToExcel(SfDataGrid grid, IRange excelrange, DataGridExcelExportingOption excelExportingOptions, DataGridUnboundRow gridUnboundRow, DataGridColumn gridColumn)
        {
            DataGridUnboundRowEventArgs unboundCellValueEventArgs = null;

            EventHandler<DataGridCellExcelExportingEventArgs> cellExporting = CellExporting;

            // QueryUnboundRow works in grid coordinates, not sheet ones. The column's index in
            // Columns is converted to a scroll column index, and the unbound row to its grid row
            // index.
            int visibleColumnIndex = GridIndexResolver.ResolveToScrollColumnIndex(grid, grid.Columns.IndexOf(gridColumn));
            int rowIndex = GridIndexResolver.ResolveUnboundRowToRowIndex(grid, gridUnboundRow);


            // The value comes from the grid's QueryUnboundRow event with QueryData, so the cell
            // holds whatever the application supplies; a null result or a null Value becomes an
            // empty string.
            unboundCellValueEventArgs = grid.RaiseQueryUnboundRow(gridUnboundRow, DataGridUnboundActions.QueryData, null, gridColumn, gridColumn.CellType, new RowColumnIndex(rowIndex, visibleColumnIndex));


            var value = unboundCellValueEventArgs?.Value;

            var cellValue = value != null ? value.ToString() : string.Empty;
            if (cellExporting != null)
            {
                // The event reports the cell type derived from the row's own Position, so handlers
                // can tell fixed unbound rows from scrolling ones.
                DataGridCellExcelExportingEventArgs exportingEventArgs = new DataGridCellExcelExportingEventArgs(excelrange, this.GetUnboundCellType(gridUnboundRow.Position), cellValue, gridUnboundRow, excelExportingOptions.DetailsViewDefinition, excelExportingOptions.ChildLevel, gridColumn.MappingName, null);
                cellExporting(grid, exportingEventArgs);

                // A handled event leaves the cell unwritten. Otherwise a non-null CellValue from
                // the handler replaces the queried text.
                if (exportingEventArgs.Handled)
                    return;

                else if (!exportingEventArgs.Handled && exportingEventArgs.CellValue != null)
                    cellValue = exportingEventArgs.CellValue.ToString();
            }
            excelrange.Value = cellValue != null ? cellValue.ToString() : string.Empty;

        }

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> details view to Excel
        /// </summary>
        /// <param name="dataGrid">SfDataGrid</param>
        /// <param name="record">RecordEntry or record data</param>
        /// <param name="sheet">Worksheet</param>
        /// <param name="exportOption">Excel exporting option</param>
        /// <param name="propertyAccessProvider">Property access provider of the parent view</param>
        protected virtual void ExportDetailsViewToExcel(SfDataGrid dataGrid, object record, IWorksheet sheet, DataGridExcelExportingOption exportOption, IPropertyAccessProvider propertyAccessProvider)
        {
            if (dataGrid.DetailsViewDefinition == null || dataGrid.DetailsViewDefinition.Count == 0 || !exportOption.CanExportDetailsView)
            {
                return;
            }

            // Raw data items, as from an all-pages export, count as expanded. A RecordEntry counts
            // as expanded unless outlining is on; then its IsExpanded decides, and a collapsed
            // record gets no child rows at all.
            bool isExpanded = true;
            object recordData = record;

            if (record is RecordEntry recordEntry)
            {
                isExpanded = exportOption.CanAllowOutlining ? recordEntry.IsExpanded : true;
                recordData = recordEntry.Data;
            }

            if (!isExpanded && exportOption.CanAllowOutlining)
            {
                return; // Skip processing if collapsed & outlining is allowed
            }

            // Each definition is exported in turn below the parent row; definitions that are not
            // DataGridViewDefinition, or that have no DataGrid, are passed over.
            foreach (var tempView in dataGrid.DetailsViewDefinition)
            {
                if (tempView is not DataGridViewDefinition view)
                    continue;

                var tempGrid = view.DataGrid;
                var relationalColumn = view.RelationalColumn;
                if (tempGrid is null)
                    continue;
                // The definition's DataGrid is reused as a template for every parent record: its
                // ItemsSource is pointed at this record's children. newView tells whether this
                // call produced a view that must be torn down afterwards.
                var (detailsGridView, newView) = this.GetDetailsGridViewAndRows(tempGrid, relationalColumn, recordData, propertyAccessProvider);

                // Raise event if handler exists
                if (DataGridChildExcelExporting != null)
                {
                    // The child event reports the level the child grid would be written at.
                    // Setting Cancel skips this definition for this record only, and the loop
                    // moves on to the next definition.
                    int childLevel = exportOption.ChildLevel + 1;
                    var exportingEventArgs = new DataGridChildExcelExportingEventArgs(record as RecordEntry, relationalColumn, childLevel, exportOption, dataGrid);
                    DataGridChildExcelExporting(dataGrid, exportingEventArgs);

                    if (exportingEventArgs.Cancel)
                        continue;// Skip exporting children if cancel is true
                }

                // Export row details if view exists and contains data
                if (detailsGridView is not null && detailsGridView.Records != null && ((RecordsListBase)detailsGridView.Records).Count > 0)
                {
                    int childLevel = exportOption.ChildLevel + 1;
                    // The child option picks up the parent's row cursor and starts its own layout
                    // there, indented by child level. Example: a parent with DetailsColumnIndex 1
                    // and ChildLevel 0 gives a child at level 1 starting in column 2; that child's
                    // children go to level 2 and column 4. Headers are forced on, and
                    // ExcludedColumns is copied so changes made for the child leave the parent's
                    // list alone.
                    var detailsExportOption = new DataGridExcelExportingOption
                    {
                        ExcelRowIndex = exportOption.ExcelRowIndex,
                        StartRowIndex = exportOption.ExcelRowIndex,
                        ExcelColumnIndex = exportOption.DetailsColumnIndex + childLevel,
                        DetailsColumnIndex = exportOption.DetailsColumnIndex + childLevel,
                        ExcelVersion = exportOption.ExcelVersion,
                        DefaultRowHeight = exportOption.DefaultRowHeight,
                        DefaultColumnWidth = exportOption.DefaultColumnWidth,
                        CanExportColumnWidth = exportOption.CanExportColumnWidth,
                        CanExportRowHeight = exportOption.CanExportRowHeight,
                        CanExportStackedHeaders = exportOption.CanExportStackedHeaders,
                        CanExportHeader = true,
                        Sheet = exportOption.Sheet,
                        CanExportTableSummary = exportOption.CanExportTableSummary,
                        CanExportUnboundRows = exportOption.CanExportUnboundRows,
                        CanAllowOutlining = exportOption.CanAllowOutlining,
                        HeaderStyle = exportOption.HeaderStyle,
                        RecordStyle = exportOption.RecordStyle,
                        ChildLevel = childLevel,
                        ExcludedColumns = new List<string>(exportOption.ExcludedColumns),
                        ExportMode = exportOption.ExportMode,
                        CanExportDetailsView = exportOption.CanExportDetailsView,
                        DetailsViewDefinition = view,
                    };

                    // Recursing through the full worksheet export gives a child grid its own
                    // header, summaries, unbound rows and nested details. Options not set above,
                    // such as CanApplyGridStyle or CanExportGroups, keep the values of a newly
                    // constructed option. The parent cursor then moves to where the child stopped.
                    ExportExcelToWorkSheet(tempGrid, detailsGridView, detailsExportOption);
                    exportOption.ExcelRowIndex = detailsExportOption.ExcelRowIndex;

                    // When a view was produced here, it is disposed and the template grid's
                    // ItemsSource and View are cleared. The next parent record then builds a fresh
                    // view from its own children instead of finding this one.
                    if (newView)
                    {
                        ((IDisposable)detailsGridView).Dispose();
                        tempGrid.ItemsSource = null;
                        tempGrid.View = null;
                    }
                }

            }

        }

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> row to Excel.
        /// </summary>
        /// <param name="dataGrid">SfDataGrid</param>
        /// <param name="record">RecordEntry. The record is null for grouped grid.</param>
        /// <param name="rowRange">Current RowRange in excel.</param>
        /// <param name="exportOption">Exporting Option</param>
        /// <param name="pagedRecord">Current page record. Null will be passed for OnDemand paging.</param>
        [UnconditionalSuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "The ExportCellValue method is not trim compatible")]
        protected void ExportRecordToExcel(SfDataGrid dataGrid, RecordEntry record, IRange rowRange, DataGridExcelExportingOption exportOption, object pagedRecord = null)
        {
            // RowExporting is raised before any cell of the row is written. It receives the
            // record, or the raw paged item, and the row range.
            if (RowExporting != null)
            {
                //cell row value
                var exportingEventArgs = new DataGridRowExcelExportingEventArgs(record, rowRange, exportOption.Sheet, ExportRowType.RecordRow, pagedRecord);
                RowExporting(dataGrid, exportingEventArgs);
            }
            // Cells are addressed from the shared cursor: column i of the exported list goes to
            // ExcelColumnIndex + i. The caller moves the row cursor afterwards.
            for (int i = 0; i < exportOption.Columns.Count(); i++)
            {
                IRange excelRange = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + i];
                this.ExportCellValue(dataGrid, record, exportOption.Columns.ElementAt(i), excelRange, exportOption, pagedRecord);
            }
        }

        /// <summary>
        /// Export the cell value to Excel.
        /// </summary>
        /// <param name="dataGrid">SfDataGrid</param>
        /// <param name="record">RecordEntry</param>
        /// <param name="column">Current column displayed in excel cell</param>
        /// <param name="cellArea">Current CellArea.</param>
        /// <param name="exportOption">Excel exporting option.</param>
        /// <param name="pagedRecord">Current page record. Null will be passed for OnDemand paging.</param>
        [RequiresUnreferencedCode("The ExportCellValue method is not trim compatible")]
        protected void ExportCellValue(SfDataGrid dataGrid, RecordEntry record, DataGridColumn column, IRange cellArea, DataGridExcelExportingOption exportOption, object pagedRecord = null)
        {
            // columnIndex is the column's position in the exported list. It places checkboxes and
            // pictures at the same cell that cellArea addresses.
            int columnIndex = ExportingHelper.GetColumnIndex(column, exportOption.Columns);
            // A RecordEntry supplies its Data; for raw paged rows the item itself is the data
            // source, and a row with neither writes nothing.
            var dataSource = (record is not null) ? record.Data : pagedRecord;

            if (dataSource is null)
            {
                return;
            }

            var itemProvider = dataGrid.View?.GetPropertyAccessProvider();
            // Column kinds are matched by exact runtime type, so a class derived from one of these
            // columns goes through the general value path at the end.
            if (column.GetType().Equals(typeof(DataGridCheckBoxColumn)))
            {
                bool cellCheckStateValue = false;
                var cellValue = SfDataGridHelpers.GetCellValue(dataGrid, dataSource, column.MappingName);
                if (cellValue != null)
                {
                    // A value whose text is "true" in any letter case counts as checked; null and
                    // every other value count as unchecked.
                    cellCheckStateValue = cellValue.ToString().ToLower().Equals("true");
                }

                // With a CellExporting handler, the checkbox is added only when the handler leaves
                // Handled false and supplies a CellValue, which is cast to bool to pick the state.
                // Without a handler, the computed state is used directly.
                if (this.CellExporting != null)
                {
                    DataGridCellExcelExportingEventArgs exportingEventArgs = new DataGridCellExcelExportingEventArgs(record, cellArea, ExportCellType.RecordCell, dataSource, cellCheckStateValue, exportOption.DetailsViewDefinition, exportOption.ChildLevel, column.MappingName, itemProvider, pagedRecord);
                    this.CellExporting(dataGrid, exportingEventArgs);

                    if (!exportingEventArgs.Handled && exportingEventArgs.CellValue != null)
                    {
                        // The checkbox is placed on the cell with a fixed size of 20 by 75 and
                        // linked to that same cell.
                        var newChecBox1 = exportOption.Sheet.CheckBoxes.AddCheckBox(exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, 20, 75);
                        newChecBox1.CheckState = (bool)exportingEventArgs.CellValue == true ? ExcelCheckState.Checked : ExcelCheckState.Unchecked;
                        newChecBox1.LinkedCell = exportOption.Sheet[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex];
                    }
                }
                else
                {
                    var newChecBox = exportOption.Sheet.CheckBoxes.AddCheckBox(exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, 20, 75);
                    newChecBox.CheckState = cellCheckStateValue ? ExcelCheckState.Checked : ExcelCheckState.Unchecked;
                    newChecBox.LinkedCell = exportOption.Sheet[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex];
                }
            }
            else if (column.GetType().Equals(typeof(DataGridImageColumn)))
            {

                // Image cells become worksheet pictures; the cell text is not set in this branch,
                // and a null value adds nothing.
                var cellValue = SfDataGridHelpers.GetCellValue(dataGrid, dataSource, column.MappingName);
                var imageSource = cellValue as StreamImageSource;
                if (cellValue != null)
                {
                    if (CellExporting != null)
                    {
                        DataGridCellExcelExportingEventArgs exportingEventArgs = new DataGridCellExcelExportingEventArgs(record, cellArea, ExportCellType.RecordCell, dataSource, cellValue, exportOption.DetailsViewDefinition, exportOption.ChildLevel, column.MappingName, itemProvider, pagedRecord);
                        this.CellExporting(dataGrid, exportingEventArgs);
                        if (!exportingEventArgs.Handled && exportingEventArgs.CellValue != null)
                        {
                            // Embedded images are looked up as manifest resources of the assembly
                            // that defines the row's data type, under the path
                            // ExportingHelper.GetImagePath builds from the StreamImageSource.
                            var info = dataSource.GetType().GetTypeInfo();
                            var assembly = info.Assembly;
                            if (imageSource != null)
                            {
                                var pictureStream = assembly.GetManifestResourceStream(ExportingHelper.GetImagePath(imageSource));
                                if (pictureStream != null && exportOption.Sheet != null)
                                {
                                    // Picture size comes from the cell's row height. With a row
                                    // height of 40, (int)40 / 2 gives 20 by 20 for resource images
                                    // here, and 40 / 5 gives 8 by 8 for file images below.
                                    exportOption.Sheet.Pictures.AddPicture(exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, pictureStream, (int)cellArea.RowHeight / 2, (int)cellArea.RowHeight / 2);
                                    pictureStream.Flush();
                                }
                            }
                            else if (cellValue != null && cellValue.ToString().Contains("File") && (cellValue is FileImageSource) is var isFilePath && isFilePath)
                            {
                                // A FileImageSource is read straight from its File path; the using
                                // block disposes the stream after the picture is added.
                                var filePath = cellValue as FileImageSource;
                                using (Stream picturestream = System.IO.File.OpenRead(filePath.File))
                                {
                                    if (picturestream != null && exportOption.Sheet != null)
                                    {
                                        exportOption.Sheet.Pictures.AddPicture(exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, picturestream, (int)cellArea.RowHeight / 5, (int)cellArea.RowHeight / 5);
                                        picturestream.Flush();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        var info = dataSource.GetType().GetTypeInfo();
                        var assembly = info.Assembly;
                        // Without a handler, a value whose text contains "File" is loaded through
                        // SfDataGridHelpers.GetImageStream. A picture is added only if that task
                        // has already completed, and the stream is read from the helper's static
                        // ExportingStream field by reflection.
                        if (cellValue.ToString().Contains("File"))
                        {
                            var imageStream = SfDataGridHelpers.GetImageStream(dataGrid, cellValue as ImageSource);
                            if (imageStream != null && imageStream.IsCompleted)
                            {
                                Stream stream;
                                stream = typeof(SfDataGridHelpers).GetRuntimeFields().FirstOrDefault(x => x.Name.Equals("ExportingStream"))?.GetValue(null) as Stream;
                                if (stream != null)
                                {
                                    // On Android the picture gets a fifth of the row height on
                                    // each side; on other platforms it gets half, as with resource
                                    // images.
                                    if (DeviceInfo.Platform == DevicePlatform.Android)
                                    {
                                        exportOption.Sheet.Pictures.AddPicture(exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, stream, (int)cellArea.RowHeight / 5, (int)cellArea.RowHeight / 5);
                                    }
                                    else
                                    {
                                        exportOption.Sheet.Pictures.AddPicture(exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, stream, (int)cellArea.RowHeight / 2, (int)cellArea.RowHeight / 2);
                                    }
                                }
                                stream = null;
                            }
                        }
                        else
                        {
                            var pictureStream = assembly.GetManifestResourceStream(ExportingHelper.GetImagePath(imageSource));
                            if (pictureStream != null)
                            {
                                exportOption.Sheet.Pictures.AddPicture(exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, pictureStream, (int)cellArea.RowHeight / 2, (int)cellArea.RowHeight / 2);
                                pictureStream.Flush();
                            }
                            pictureStream = null;
                        }
                    }
                }
                imageSource = null;
                cellValue = null;
                // The static ExportingStream field is cleared after every image cell, so a later
                // image cell cannot pick up this cell's stream.
                typeof(SfDataGridHelpers).GetRuntimeFields().FirstOrDefault(x => x.Name.Equals("ExportingStream"))?.SetValue(null, null);
            }
            else if (column.GetType().Equals(typeof(DataGridTemplateColumn)))
            {
                // Template columns export the bound value at MappingName. A handler's CellValue,
                // when given and not handled, replaces it, and ExportMode chooses between plain
                // text and typed output through ExportCellFormat.
                var cellValue = SfDataGridHelpers.GetCellValue(dataGrid, dataSource, column.MappingName);
                if (CellExporting != null)
                {

                    DataGridCellExcelExportingEventArgs exportingEventArgs = new DataGridCellExcelExportingEventArgs(record, cellArea, ExportCellType.RecordCell, cellValue, dataSource, exportOption.DetailsViewDefinition, exportOption.ChildLevel, column.MappingName, itemProvider, pagedRecord);
                    this.CellExporting(dataGrid, exportingEventArgs);

                    if (!exportingEventArgs.Handled && exportingEventArgs.CellValue != null)
                    {
                        if (exportOption.ExportMode == ExportMode.Text)
                        {
                            cellArea.Text = exportingEventArgs.CellValue.ToString();
                        }
                        else
                        {
                            ExportCellFormat(cellArea, exportingEventArgs.CellValue, column);
                        }
                    }
                }
                else
                {
                    if (exportOption.ExportMode == ExportMode.Text)
                    {
                        cellArea.Text = cellValue?.ToString() ?? string.Empty;
                    }
                    else
                    {
                        ExportCellFormat(cellArea, cellValue, column);
                    };
                }
            }
            else if (column.GetType().Equals(typeof(DataGridUnboundColumn)))
            {
                // Unbound columns take their value from the unbound-value path; all other columns
                // read the property named by MappingName.
                this.CalculateExcelCellValue(dataGrid, record, column, cellArea, exportOption, true, pagedRecord);
            }
            else
            {
                this.CalculateExcelCellValue(dataGrid, record, column, cellArea, exportOption, false, pagedRecord);
            }
        }
        /// <summary>
        /// Writes a value with its Excel type, so the cell holds a boolean, number or date rather
        /// than text. Values of any type other than bool, string, double, int and DateTime leave
        /// the cell untouched.
        /// </summary>
        protected void ExportCellFormat(IRange cellArea, object cellValue, DataGridColumn gridColumn)
        {
            if (cellValue is bool value)
            {
                cellArea.Boolean = value;
            }
            else if (cellValue is string stringValue)
            {
                cellArea.Text = stringValue;
            }
            else if (cellValue is double)
            {
                // Without a column Format, numbers get the number format "0.0", so an int 5 shows
                // as 5.0 and a double 3.14 as 3.1. With a Format,
                // ExportingHelper.GetExcelNumberFormat supplies the Excel format.
                cellArea.NumberFormat = gridColumn.Format != null ? ExportingHelper.GetExcelNumberFormat(cellValue, gridColumn.Format) : "0.0";
                cellArea.Number = (double)cellValue;
            }
            else if (cellValue is int)
            {
                cellArea.NumberFormat = cellArea.NumberFormat = gridColumn.Format != null ? ExportingHelper.GetExcelNumberFormat(cellValue, gridColumn.Format) : "0.0";
                cellArea.Number = (int)cellValue;
            }
            else if (cellValue is DateTime)
            {
                // Dates without a column Format use the current culture's full date-time pattern
                // as their number format.
                cellArea.NumberFormat = gridColumn.Format != null ? ExportingHelper.GetExcelNumberFormat(cellValue, gridColumn.Format) : CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern;
                cellArea.DateTime = (DateTime)cellValue;
            }
        }

        /// <summary>
        /// Exports all the TableSummaries in the view.
        /// </summary>
        /// <param name="dataGrid">SfDataGrid.</param>
        /// <param name="view">Collection View.</param>
        /// <param name="sheet">Worksheet.</param>
        /// <param name="exportOption">Excel exporting option.</param>
        protected void ExportTableSummariesToExcel(SfDataGrid dataGrid, ICollectionViewAdv view, IWorksheet sheet, DataGridExcelExportingOption exportOption)
        {
            IEnumerable<DataGridSummaryRow> summaryRows;
            IRange rowArea = null;
            // With no table summary rows, nothing is written and the cursor does not move.
            if (dataGrid.TableSummaryRows.Count == 0)
            {
                return;
            }

            // Only rows at the position chosen by TableSummaryPosition are written, so the call
            // before the records writes top rows and the call after writes bottom rows; null
            // entries are skipped.
            if (exportOption.TableSummaryPosition == SummaryRowPosition.Top)
            {
                summaryRows = dataGrid.TableSummaryRows.Where(row => row != null && row.Position == SummaryRowPosition.Top);
            }
            else
            {
                summaryRows = dataGrid.TableSummaryRows.Where(row => row != null && row.Position == SummaryRowPosition.Bottom);
            }

            if (summaryRows.Count() == 0)
            {
                return;
            }
            // Heights for the whole summary block are set up front. Example: 2 summary rows with
            // the cursor at row 4 give rows 4 and 5 the height.
            if (exportOption.CanExportRowHeight)
                exportOption.Sheet.SetRowHeightInPixels(exportOption.ExcelRowIndex, summaryRows.Count(), dataGrid.RowHeight);
            else
                exportOption.Sheet.SetRowHeightInPixels(exportOption.ExcelRowIndex, summaryRows.Count(), exportOption.DefaultRowHeight);

            rowArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, (exportOption.ExcelRowIndex + summaryRows.Count()) - 1, exportOption.Columns.Count()];

            // Top and bottom blocks each take their own configured style. When CanApplyGridStyle
            // is set, they fall back to the grid's TableSummaryRowBackground, row text colour and
            // grid line colour.
            if (exportOption.TableSummaryPosition == SummaryRowPosition.Top)
            {
                if (exportOption.TopTableSummaryStyle != null)
                {
                    ApplyCellStyle(rowArea, exportOption.TopTableSummaryStyle);
                }
                else if (exportOption.CanApplyGridStyle)
                {
                    DataGridExportCellStyle topSummaryStyle = new DataGridExportCellStyle();
                    topSummaryStyle.BackgroundColor = ((SolidColorBrush)dataGrid.DefaultStyle.TableSummaryRowBackground).Color;
                    topSummaryStyle.TextColor = dataGrid.DefaultStyle.RowTextColor;
                    topSummaryStyle.BorderColor = dataGrid.DefaultStyle.GridLineColor;
                    this.ApplyCellStyle(rowArea, topSummaryStyle);
                }
            }
            else
            {
                if (exportOption.BottomTableSummaryStyle != null)
                {
                    ApplyCellStyle(rowArea, exportOption.BottomTableSummaryStyle);
                }
                else if (exportOption.CanApplyGridStyle)
                {
                    DataGridExportCellStyle bottomSummaryStyle = new DataGridExportCellStyle();
                    bottomSummaryStyle.BackgroundColor = ((SolidColorBrush)dataGrid.DefaultStyle.TableSummaryRowBackground).Color;
                    bottomSummaryStyle.TextColor = dataGrid.DefaultStyle.RowTextColor;
                    bottomSummaryStyle.BorderColor = dataGrid.DefaultStyle.GridLineColor;
                    this.ApplyCellStyle(rowArea, bottomSummaryStyle);
                }
            }
            for (int index = 0; index < summaryRows.Count(); index++)
            {
                // Each summary row is paired with the view's TableSummaries entry whose SummaryRow
                // is that same row; that entry carries the computed values.
                var excelRecord = view.Records.TableSummaries.FirstOrDefault((record) => record.SummaryRow == summaryRows.ToList()[index]);
                IRange summaryRow = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.Columns.Count()];
                // Alignment is set once, on the first pass, over every column of the whole summary
                // block.
                if (index == 0)
                {
                    for (int columnIndex = 0; columnIndex < exportOption.Columns.Count(); columnIndex++)
                    {
                        IRange headerCellArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex, (exportOption.ExcelRowIndex + summaryRows.Count()) - 1, exportOption.ExcelColumnIndex + columnIndex];
                        this.SetColumnAlignment(exportOption.Columns.ElementAt(columnIndex), (excelRecord.SummaryRow as DataGridTableSummaryRow).Position == SummaryRowPosition.Top ? ExportCellType.TopTableSummaryCell : ExportCellType.BottomTableSummaryCell, headerCellArea);
                    }
                }
                // Each summary row is written at the cursor, which then moves down one row.
                this.ExportTableSummaryToExcel(dataGrid, view, sheet, summaryRow, exportOption, excelRecord);
                exportOption.ExcelRowIndex++;
            }
        }

        /// <summary>
        /// Method to handle the table summary exporting
        /// </summary>
        protected void ExportTableSummaryToExcel(SfDataGrid dataGrid, ICollectionViewAdv view, IWorksheet sheet, IRange rowArea, DataGridExcelExportingOption exportOption, SummaryRecordEntry summaryRecordEntry)
        {
            // RowExporting receives the row range and whether it is a top or bottom table summary
            // row, before any of its cells are written.
            if (RowExporting != null)
            {
                //cell row value
                var exportingEventArgs = new DataGridRowExcelExportingEventArgs(rowArea, exportOption.Sheet, (summaryRecordEntry.SummaryRow as DataGridTableSummaryRow).Position == SummaryRowPosition.Top ? ExportRowType.TopTableSummaryRow : ExportRowType.BottomTableSummaryRow);
                RowExporting(dataGrid, exportingEventArgs);
            }
            IRange summaryCellArea;
            string summaryText;
            // ShowSummaryInRow merges the exported columns of this row into one cell and writes
            // the row-level summary text there. Otherwise each summary column is written under its
            // own grid column.
            if (summaryRecordEntry.SummaryRow.ShowSummaryInRow)
            {
                //Merge columns
                sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + exportOption.Columns.Count() - 1].Merge();
                // The row-level text goes into the first cell, which ExportSummaryCellToExcel
                // widens to the merged area.
                summaryText = SummaryCreator.GetSummaryDisplayTextForRow(summaryRecordEntry, view, null);
                summaryCellArea = sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex];
                this.ExportTableSummaryCellToExcel(dataGrid, summaryCellArea, (summaryRecordEntry.SummaryRow as DataGridTableSummaryRow).Position == SummaryRowPosition.Top ? ExportCellType.TopTableSummaryCell : ExportCellType.BottomTableSummaryCell, summaryText, string.Empty, exportOption);
            }
            else
            {
                foreach (DataGridSummaryColumn summaryColumn in summaryRecordEntry.SummaryRow.SummaryColumns)
                {
                    var gridColumn = dataGrid.Columns.FirstOrDefault(s => s.MappingName == summaryColumn.MappingName);

                    // The summary column's MappingName is resolved to its position among the
                    // exported columns; a negative result skips that summary column.
                    int columnIndex = ExportingHelper.ResolveSummaryColumnIndex(dataGrid, summaryColumn.MappingName, exportOption.ExcludedColumns);
                    if (columnIndex < 0)
                    {
                        continue;
                    }
                    summaryCellArea = sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex];
                    // Thin transparent inner borders are set across this row from sheet column 1
                    // to the grid's column count.
                    IRange range = exportOption.Sheet.Range[exportOption.ExcelRowIndex, 1, exportOption.ExcelRowIndex, dataGrid.Columns.Count];
                    range.BorderInside(ExcelLineStyle.Thin, Drawing.Color.Transparent);
                    summaryText = SummaryCreator.GetSummaryDisplayText(summaryRecordEntry, gridColumn.MappingName, view);
                    this.ExportTableSummaryCellToExcel(dataGrid, summaryCellArea, (summaryRecordEntry.SummaryRow as DataGridTableSummaryRow).Position == SummaryRowPosition.Top ? ExportCellType.TopTableSummaryCell : ExportCellType.BottomTableSummaryCell, summaryText, gridColumn.MappingName, exportOption);
                }
            }
        }

        /// <summary>
        /// Method to exported summary cell should be exported in Excel.
        /// </summary>
        /// <param name="dataGrid">SfDataGrid.</param>
        /// <param name="summaryRange">IRange.</param> 
        /// <param name="exportCellType">ExportCellType.</param>
        /// <param name="summaryDisplayText">summaryDisplayText.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="exportOption">Excel export option.</param>
        protected void ExportTableSummaryCellToExcel(SfDataGrid dataGrid, IRange summaryRange, ExportCellType exportCellType, string summaryDisplayText, string columnName, DataGridExcelExportingOption exportOption)
        {
            this.ExportSummaryCellToExcel(dataGrid, summaryRange, exportCellType, summaryDisplayText, columnName, exportOption);
        }

        /// <summary>
        /// Caption, group and table summary cells all end in ExportSummaryCellToExcel; these entry
        /// points differ only in the summary kind their callers pass.
        /// </summary>
        protected void ExportCaptionSummaryCellToExcel(SfDataGrid dataGrid, IRange summaryRange, ExportCellType exportCellType, string summaryDisplayText, string columnName, DataGridExcelExportingOption exportOption)
        {
            this.ExportSummaryCellToExcel(dataGrid, summaryRange, exportCellType, summaryDisplayText, columnName, exportOption);
        }

        protected void ExportGroupSummaryCellToExcel(SfDataGrid dataGrid, IRange summaryRange, ExportCellType exportCellType, string summaryDisplayText, string columnName, DataGridExcelExportingOption exportOption)
        {
            this.ExportSummaryCellToExcel(dataGrid, summaryRange, exportCellType, summaryDisplayText, columnName, exportOption);
        }

        internal void ExportSummaryCellToExcel(SfDataGrid dataGrid, IRange summaryRange, ExportCellType exportCellType, string summaryDisplayText, string columnName, DataGridExcelExportingOption exportOption)
        {
            // A merged cell is widened to its merge area, so handlers and the written text address
            // the whole merged block.
            summaryRange = summaryRange.IsMerged ? summaryRange.MergeArea : summaryRange;
            if (CellExporting != null)
            {
                DataGridCellExcelExportingEventArgs exportingEventArgs = new DataGridCellExcelExportingEventArgs(summaryRange, exportCellType, summaryDisplayText, null, exportOption.DetailsViewDefinition, exportOption.ChildLevel, columnName, null);
                CellExporting(dataGrid, exportingEventArgs);

                // A handled event suppresses writing. The handler's CellValue is not used here;
                // the summary text is written as computed.
                if (exportingEventArgs.Handled)
                    return;
            }
            summaryRange.Text = summaryDisplayText != null ? summaryDisplayText : null;
        }

        /// <summary>
        /// Exports all the child groups and its records.
        /// </summary>
        /// <param name="dataGrid">SfDataGrid</param>
        /// <param name="collectionView">CollectionView</param>
        /// <param name="exportOption">Excel exporting option</param>
        internal void ExportGroupsToExcel(SfDataGrid dataGrid, ICollectionViewAdv collectionView, DataGridExcelExportingOption exportOption)
        {
            // Only top-level groups are walked here; ExportGroupToExcel recurses into the
            // subgroups.
            if (collectionView.TopLevelGroup.Groups == null || collectionView.TopLevelGroup.Groups.Count == 0)
            {
                return;
            }

            foreach (Group group in collectionView.TopLevelGroup.Groups)
            {
                // Empty groups produce no caption, rows or outline.
                if (group.ItemsCount > 0)
                {
                    int prevExcelRowIndex = exportOption.ExcelRowIndex;
                    ExportGroupToExcel(dataGrid, group, exportOption);
                    if (exportOption.CanAllowOutlining)
                    {
                        // Outlines the rows under the caption: the caption at prevExcelRowIndex
                        // stays visible, and rows from the next one to the last written are
                        // grouped. Example: a caption at row 5 and three records at rows 6 to 8
                        // leave the cursor at 9, so rows 6 to 8 are grouped. They start collapsed
                        // when AutoExpandGroups is off and the group is not expanded.
                        exportOption.Sheet.MigrantRange[prevExcelRowIndex + 1, 1, exportOption.ExcelRowIndex - 1, 1].Group(ExcelGroupBy.ByRows, !dataGrid.AutoExpandGroups && !group.IsExpanded);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the grid's unbound position to the cell type reported to handlers and used for
        /// alignment; any position other than FixedTop, Top and FixedBottom counts as bottom.
        /// </summary>
        private ExportCellType GetUnboundCellType(DataGridUnboundRowPosition position)
        {
            if (position == DataGridUnboundRowPosition.FixedTop)
                return ExportCellType.FixedTopUnboundCell;
            else if (position == DataGridUnboundRowPosition.Top)
                return ExportCellType.TopUnboundCell;
            else if (position == DataGridUnboundRowPosition.FixedBottom)
                return ExportCellType.FixedBottomUnboundCell;
            else
                return ExportCellType.BottomUnboundCell;
        }
        /// <summary>
        /// Gives the details grid the children of one parent record and returns its view. A
        /// DataRowView parent takes child rows through the relation named by relationalColumn, or
        /// through the table's first child relation when none has that name. Other parents read a
        /// property of that name by reflection as an IEnumerable. newView is true whenever a view
        /// was obtained, which makes the caller dispose it; with no children the result is (null,
        /// false).
        /// </summary>
        private (ICollectionViewAdv gridView, bool newView) GetDetailsGridViewAndRows(SfDataGrid detailsGrid, string relationalColumn, object recordData, IPropertyAccessProvider propertyAccessProvider)
        {
            ICollectionViewAdv view = null;
            bool newView = false;

            DataTable dataTable = null;
            if (recordData is DataRowView dataRowView)
            {
                DataRow recordDataRow = dataRowView.Row;
                if (recordDataRow.Table.ChildRelations.Contains(relationalColumn))
                {
                    var relationloop = recordDataRow.Table.ChildRelations[relationalColumn];
                    var childRows = recordDataRow.GetChildRows(relationloop);
                    if (childRows != null && childRows.Length > 0)
                        dataTable = CreateChildDataTable(detailsGrid, childRows);
                }
                else if (recordDataRow.Table.ChildRelations.Count > 0)
                {
                    var childRows = recordDataRow.GetChildRows(recordDataRow.Table.ChildRelations[0]);
                    if (childRows != null && childRows.Length > 0)
                        dataTable = CreateChildDataTable(detailsGrid, childRows);
                }
            }
            else
            {
                if (propertyAccessProvider == null && detailsGrid.View != null)
                    propertyAccessProvider = detailsGrid.View.GetPropertyAccessProvider();

                var property = recordData.GetType().GetProperty(relationalColumn);

                if (property != null)
                {
                    // A property value that is null or not an IEnumerable yields no view, and the
                    // grid's ItemsSource is left as it was.
                    var propertyValue = property.GetValue(recordData) as IEnumerable;
                    if (propertyValue is not null)
                    {
                        detailsGrid.ItemsSource = propertyValue;
                        if (detailsGrid.View == null)
                            detailsGrid.CreateCollectionView(propertyValue);
                        if (detailsGrid.View is not null)
                        {
                            view = detailsGrid.View;
                            newView = true;
                        }
                    }
                }
            }

            if (dataTable is not null && dataTable.Rows.Count > 0)
            {
                detailsGrid.ItemsSource = dataTable;
                if (detailsGrid.View == null)
                    detailsGrid.CreateCollectionView(dataTable);
                if (detailsGrid.View is not null)
                {
                    view = detailsGrid.View;
                    newView = true;
                }
            }

            return (view, newView);
        }

        private DataTable CreateChildDataTable(SfDataGrid detailsGrid, DataRow[] childRows)
        {
            // The new table gets one column for each details-grid column that the child table also
            // has, with the same data type, in grid column order. Example: grid columns Id, Name
            // and Total over a child table with Id and Name give a table with Id and Name; Total
            // is left out.
            var newDataRow = new DataTable();
            foreach (DataGridColumn column in detailsGrid.Columns)
            {
                if (childRows is not null && childRows.Count() > 0)
                {
                    var dataRow = childRows[0];
                    var dataTable = dataRow?.Table;
                    if (dataTable is not null && dataTable.Columns.Contains(column.MappingName))
                    {
                        DataColumn dataColumn = dataTable.Columns[column.MappingName];
                        if (dataColumn is not null)
                        {
                            newDataRow.Columns.Add(column.MappingName, dataColumn.DataType);
                        }
                    }
                }
            }

            // Every child row is copied across for the kept columns only, so the details grid's
            // view sees just its own columns.
            if (childRows is not null)
            {
                foreach (var childRow in childRows)
                {
                    DataRow newCurrentRow = newDataRow.NewRow();

                    foreach (DataGridColumn column in detailsGrid.Columns)
                    {
                        if (newDataRow.Columns.Contains(column.MappingName) && childRow.Table.Columns.Contains(column.MappingName))
                        {
                            newCurrentRow[column.MappingName] = childRow[column.MappingName];
                        }
                    }

                    newDataRow.Rows.Add(newCurrentRow);
                }
            }


            return newDataRow;
        }

        private void SetRowHeight(SfDataGrid dataGrid, DataGridExcelExportingOption exportOption)
        {
            // Used for group caption and group summary rows: with CanExportRowHeight they take the
            // grid's HeaderRowHeight, otherwise DefaultRowHeight.
            if (exportOption.CanExportRowHeight)
                exportOption.Sheet.SetRowHeight(exportOption.ExcelRowIndex, dataGrid.HeaderRowHeight);
            else
                exportOption.Sheet.SetRowHeight(exportOption.ExcelRowIndex, exportOption.DefaultRowHeight);
        }

        /// <summary>
        /// Exports the specified Group to Excel.
        /// </summary>
        /// <param name="dataGrid">SfDataGrid</param>
        /// <param name="group">Group</param>
        /// <param name="exportOption">Excel exporting option</param>
        private void ExportGroupToExcel(SfDataGrid dataGrid, Group group, DataGridExcelExportingOption exportOption)
        {
            // Nothing is written for a group whose IsGroups is false. Otherwise the caption row is
            // written and the cursor moves down. The method then recurses into non-empty
            // subgroups, or at the bottom level writes the records followed by one row for each
            // group summary row.
            if (group.IsGroups)
            {
                SetRowHeight(dataGrid, exportOption);
                this.ExportGroupCaptionToExcel(dataGrid, group, exportOption);

                exportOption.ExcelRowIndex++;
                if (!group.IsBottomLevel)
                {
                    foreach (Group child in group.Groups)
                    {
                        if (child.ItemsCount > 0)
                        {
                            int prevExcelRowIndex = exportOption.ExcelRowIndex;
                            this.ExportGroupToExcel(dataGrid, child, exportOption);
                            if (exportOption.CanAllowOutlining)
                            {
                                // Nested groups are outlined like top-level ones. Collapse depends
                                // on AutoExpandGroups and on IsExpanded of the group that contains
                                // them.
                                exportOption.Sheet.MigrantRange[prevExcelRowIndex + 1, 1, exportOption.ExcelRowIndex - 1, 1].Group(ExcelGroupBy.ByRows, !dataGrid.AutoExpandGroups && !group.IsExpanded);
                            }
                        }
                    }
                }
                else
                {
                    this.ExportRecordsToExcel(dataGrid, group.Records, exportOption);
                    // Group summaries are written at the bottom level only, one for each
                    // GroupSummaryRows entry, each advancing the cursor. The loop index selects
                    // the group's matching summary entry.
                    if (exportOption.CanExportGroupSummary && dataGrid.GroupSummaryRows.Count > 0)
                    {
                        for (int i = 0; i < dataGrid.GroupSummaryRows.Count; i++)
                        {
                            this.ExportGroupsSummaryToExcel(dataGrid, group, exportOption, i);
                            exportOption.ExcelRowIndex++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exports the specified <see cref="SfDataGrid"/> group's caption summary to Excel.
        /// </summary>
        private void ExportGroupCaptionToExcel(SfDataGrid dataGrid, Group group, DataGridExcelExportingOption exportOption)
        {
            IRange captionRange = null;
            string captionSummaryValue = string.Empty;
            // There are three layouts. With summary details and ShowSummaryInRow, the caption
            // spans all exported columns as one merged cell. With summary details otherwise, each
            // summary column fills its own cell. Without summary details, a merged caption row is
            // written.
            if (group.SummaryDetails != null)
            {
                if (dataGrid.CaptionSummaryRow.ShowSummaryInRow)
                {
                    //merge the column
                    captionRange = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + exportOption.Columns.Count() - 1];
                    captionRange.VerticalAlignment = ExcelVAlign.VAlignCenter;
                    captionRange.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                    captionRange.Merge(true);
                    if (dataGrid.CaptionSummaryRow == null)
                    {
                        captionSummaryValue = ExportingHelper.GetCaptionSummaryRowDetails(dataGrid, group);
                    }
                    else
                    {
                        captionSummaryValue = SummaryCreator.GetSummaryDisplayTextForRow(group.SummaryDetails, dataGrid.View, null);
                    }

                    ExportCaptionSummaryCellToExcel(dataGrid, captionRange, ExportCellType.GroupCaptionCell, captionSummaryValue, string.Empty, exportOption);
                }
                else
                {
                    var summaryColumns = group.SummaryDetails.SummaryRow.SummaryColumns;

                    foreach (ISummaryColumn summaryColumn in summaryColumns)
                    {
                        var gridColumn = dataGrid.Columns.FirstOrDefault(s => s.MappingName == summaryColumn.MappingName);
                        int columnIndex = ExportingHelper.ResolveSummaryColumnIndex(dataGrid, summaryColumn.MappingName, exportOption.ExcludedColumns);
                        if (columnIndex < 0)
                        {
                            continue;
                        }
                        captionRange = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex];
                        IRange range = exportOption.Sheet.Range[exportOption.ExcelRowIndex, 1, exportOption.ExcelRowIndex, dataGrid.Columns.Count];
                        range.BorderInside(ExcelLineStyle.Thin, Drawing.Color.Transparent);
                        captionRange.VerticalAlignment = ExcelVAlign.VAlignCenter;
                        captionRange.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                        if (dataGrid.CaptionSummaryRow == null)
                        {
                            captionSummaryValue = ExportingHelper.GetCaptionSummaryRowDetails(dataGrid, group);
                        }
                        else
                        {
                            captionSummaryValue = SummaryCreator.GetSummaryDisplayText(group.SummaryDetails, summaryColumn.MappingName, dataGrid.View);
                        }
                        this.ExportCaptionSummaryCellToExcel(dataGrid, captionRange, ExportCellType.GroupCaptionCell, captionSummaryValue, gridColumn.MappingName, exportOption);
                    }
                }
            }
            else
            {
                captionRange = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + exportOption.Columns.Count() - 1];
                // If the caption range is already merged, its merge area is taken before merging
                // again.
                captionRange = captionRange.IsMerged ? captionRange.MergeArea : captionRange;
                captionRange.VerticalAlignment = ExcelVAlign.VAlignCenter;
                captionRange.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                captionRange.Merge(true);
                if (dataGrid.CaptionSummaryRow == null)
                {
                    captionSummaryValue = ExportingHelper.GetCaptionSummaryRowDetails(dataGrid, group);
                }
                else
                {
                    captionSummaryValue = SummaryCreator.GetSummaryDisplayTextForRow(group.SummaryDetails, dataGrid.View, null);
                }
                this.ExportCaptionSummaryCellToExcel(dataGrid, captionRange, ExportCellType.GroupCaptionCell, captionSummaryValue, string.Empty, exportOption);
            }

            // Styling applies to captionRange as it stands after the branch above: the merged
            // caption row or, in the per-column layout, the last summary cell written.
            if (exportOption.GroupCaptionStyle != null)
            {
                this.ApplyCellStyle(captionRange, exportOption.GroupCaptionStyle);
            }
            else if (exportOption.CanApplyGridStyle)
            {
                DataGridExportCellStyle captionSummaryStyle = new DataGridExportCellStyle();
                captionSummaryStyle.BackgroundColor = ((SolidColorBrush)dataGrid.DefaultStyle.CaptionSummaryRowBackground).Color;
                captionSummaryStyle.TextColor = dataGrid.DefaultStyle.CaptionSummaryRowTextColor;
                captionSummaryStyle.BorderColor = dataGrid.DefaultStyle.GridLineColor;
                this.ApplyCellStyle(captionRange, captionSummaryStyle);
            }
            // RowExporting for a caption fires after the caption is written and styled, while for
            // record rows it fires before the cells are written.
            if (RowExporting != null)
            {
                var exportingEventArgs = new DataGridRowExcelExportingEventArgs(captionRange, exportOption.Sheet, ExportRowType.CaptionSummaryRow);
                RowExporting(dataGrid, exportingEventArgs);
            }
        }

        /// <summary>
        /// Exports the specified <see cref="SfDataGrid"/> group's summary to Excel.
        /// </summary>
        /// <param name="groupsSummaryRowsCount">The groups summary rows count.</param>
        internal void ExportGroupsSummaryToExcel(SfDataGrid dataGrid, Group group, DataGridExcelExportingOption exportOption, int groupsSummaryRowsCount)
        {
            IRange summaryRange = null;
            string summaryValue = string.Empty;
            // The row height is set here only when the group's IsGroups is true.
            if (group.IsGroups)
            {
                this.SetRowHeight(dataGrid, exportOption);
            }
            // groupsSummaryRowsCount serves as an index into the group's Summaries, so 0 picks the
            // entry for the first GroupSummaryRows row; Details is read as a GroupRecordEntry.
            SummaryRecordEntry groupsSummary = (group.Details as GroupRecordEntry).Summaries[groupsSummaryRowsCount];
            if (groupsSummary.SummaryRow.ShowSummaryInRow)
            {
                summaryRange = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + exportOption.Columns.Count() - 1];
                summaryRange.VerticalAlignment = ExcelVAlign.VAlignCenter;
                summaryRange.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                summaryRange.Merge(true);
                summaryValue = SummaryCreator.GetSummaryDisplayTextForRow(groupsSummary, dataGrid.View, null);
                this.ExportGroupSummaryCellToExcel(dataGrid, summaryRange, ExportCellType.GroupSummaryCell, summaryValue, string.Empty, exportOption);
            }
            else
            {
                var summaryColumns = groupsSummary.SummaryRow.SummaryColumns;
                foreach (ISummaryColumn summaryColumn in summaryColumns)
                {
                    var gridColumn = dataGrid.Columns.FirstOrDefault(s => s.MappingName == summaryColumn.MappingName);
                    int columnIndex = ExportingHelper.ResolveSummaryColumnIndex(dataGrid, summaryColumn.MappingName, exportOption.ExcludedColumns);
                    if (columnIndex < 0)
                    {
                        continue;
                    }
                    summaryRange = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex];
                    IRange range = exportOption.Sheet.Range[exportOption.ExcelRowIndex, 1, exportOption.ExcelRowIndex, dataGrid.Columns.Count];
                    range.BorderInside(ExcelLineStyle.Thin, Drawing.Color.Transparent);
                    summaryRange.VerticalAlignment = ExcelVAlign.VAlignCenter;
                    summaryRange.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                    summaryValue = SummaryCreator.GetSummaryDisplayText(groupsSummary, gridColumn.MappingName, dataGrid.View);
                    this.ExportGroupSummaryCellToExcel(dataGrid, summaryRange, ExportCellType.GroupSummaryCell, summaryValue, gridColumn.MappingName, exportOption);
                }
            }

            if (exportOption.GroupSummaryStyle != null)
            {
                this.ApplyCellStyle(summaryRange, exportOption.GroupSummaryStyle);
            }
            else if (exportOption.CanApplyGridStyle)
            {
                DataGridExportCellStyle groupSummaryStyle = new DataGridExportCellStyle();
                groupSummaryStyle.BackgroundColor = ((SolidColorBrush)dataGrid.DefaultStyle.GroupSummaryRowBackground).Color;
                groupSummaryStyle.TextColor = dataGrid.DefaultStyle.GroupSummaryRowTextColor;
                groupSummaryStyle.BorderColor = dataGrid.DefaultStyle.GridLineColor;
                this.ApplyCellStyle(summaryRange, groupSummaryStyle);
            }
            if (RowExporting != null)
            {
                var exportingEventArgs = new DataGridRowExcelExportingEventArgs(summaryRange, exportOption.Sheet, ExportRowType.GroupSummaryRow);
                RowExporting(dataGrid, exportingEventArgs);
            }
        }


        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> header to Excel
        /// </summary>
        internal void ExportHeaderToExcel(SfDataGrid dataGrid, DataGridExcelExportingOption exportOption)
        {
            // prevRowIndex counts header rows: 1 for the column header plus one for each stacked
            // header row when those are exported. Example: 2 stacked rows with the cursor at row 1
            // give rows 1 to 3 the header height. The stacked rows take rows 1 and 2, and the
            // column header lands on row 3.
            int prevRowIndex = 1;
            if (exportOption.CanExportStackedHeaders && dataGrid.StackedHeaderRows.Count > 0)
            {
                prevRowIndex += dataGrid.StackedHeaderRows.Count;
            }

            var headerstartingRow = exportOption.ExcelRowIndex;
            var headerEndingrow = exportOption.ExcelRowIndex + prevRowIndex - 1;

            for (int row = headerstartingRow; row <= headerEndingrow; row++)
            {
                if (exportOption.CanExportRowHeight)
                    exportOption.Sheet.SetRowHeightInPixels(row, dataGrid.HeaderRowHeight);
                else
                    exportOption.Sheet.SetRowHeightInPixels(row, exportOption.DefaultRowHeight);
            }

            // Stacked headers are written first and move ExcelRowIndex down once per stacked row,
            // so the column header is written on the row after them.
            if (exportOption.CanExportStackedHeaders && dataGrid.StackedHeaderRows.Count > 0)
            {
                this.ExportStackedHeadersToExcel(dataGrid, exportOption);
            }

            var rowRange = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex, exportOption.ExcelRowIndex, exportOption.Columns.Count()];

            if (exportOption.HeaderStyle != null)
            {
                ApplyCellStyle(rowRange, exportOption.HeaderStyle);
            }
            else if (exportOption.CanApplyGridStyle)
            {
                DataGridExportCellStyle headerStyle = new DataGridExportCellStyle();

                headerStyle.BackgroundColor = ((SolidColorBrush)dataGrid.DefaultStyle.HeaderRowBackground).Color;
                headerStyle.TextColor = dataGrid.DefaultStyle.HeaderRowTextColor;
                headerStyle.BorderColor = dataGrid.DefaultStyle.GridLineColor;
                this.ApplyCellStyle(rowRange, headerStyle);
            }
            for (int columnIndex = 0; columnIndex < exportOption.Columns.Count(); columnIndex++)
            {
                IRange cellArea = exportOption.Sheet.Range[exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex];
                var column = exportOption.Columns.ElementAt(columnIndex);
                string headerValue;

                if (exportOption.CanExportStackedHeaders && dataGrid.StackedHeaderRows.Count > 0)
                {
                    // gridColumnIndex is the column's index in Columns shifted by
                    // ResolveToScrollColumnIndex(dataGrid, 0), and that is the index given to
                    // GetHeightLimit.
                    int gridColumnIndex = dataGrid.Columns.IndexOf(column) + GridIndexResolver.ResolveToScrollColumnIndex(dataGrid, 0);
                    int heightLimit = SfDataGridHelpers.GetHeightLimit(dataGrid, new CoveredCellInfo(gridColumnIndex, gridColumnIndex), dataGrid.StackedHeaderRows.Count - 1);

                    // When a height limit is reported and the merge stays inside the sheet, the
                    // header cell is merged upward over that many rows. Example: a header at row 3
                    // with heightLimit 1 merges rows 2 and 3 of that column.
                    if (heightLimit > 0 && exportOption.ExcelRowIndex - heightLimit > 0)
                    {
                        exportOption.Sheet.MigrantRange[exportOption.ExcelRowIndex - heightLimit, exportOption.ExcelColumnIndex + columnIndex, exportOption.ExcelRowIndex, exportOption.ExcelColumnIndex + columnIndex].Merge();
                    }
                }
                // After a vertical merge, alignment and text go to the whole merged area.
                cellArea = cellArea.IsMerged ? cellArea.MergeArea : cellArea;
                this.SetColumnAlignment(column, ExportCellType.HeaderCell, cellArea);
                // HeaderText falls back to MappingName. A handler that sets Handled, or supplies
                // no CellValue, leaves the header cell empty.
                headerValue = column.HeaderText ?? column.MappingName;
                if (CellExporting != null)
                {
                    DataGridCellExcelExportingEventArgs exportingEventArgs = new DataGridCellExcelExportingEventArgs(cellArea, ExportCellType.HeaderCell, headerValue, null, exportOption.DetailsViewDefinition, exportOption.ChildLevel, column.MappingName, null);
                    this.CellExporting(dataGrid, exportingEventArgs);

                    if (!exportingEventArgs.Handled && exportingEventArgs.CellValue != null)
                    {
                        cellArea.Text = exportingEventArgs.CellValue.ToString();
                    }
                }
                else
                {
                    cellArea.Text = headerValue.ToString();
                }
            }
            // The cursor moves one row past the column header once all header cells are written.
            exportOption.ExcelRowIndex++;
        }

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> StackedHeaders to Excel
        /// </summary>
        internal void ExportStackedHeadersToExcel(SfDataGrid dataGrid, DataGridExcelExportingOption exportOption)

        {
            // For every stacked header row, each stacked column becomes one or more merged header
            // spans over the exported columns it covers, and the cursor moves down one row per
            // stacked row.
            foreach (DataGridStackedHeaderRow stackedHeaderRow in dataGrid.StackedHeaderRows)
            {
                var prevRowColumnIndex = exportOption.ExcelColumnIndex;
                var rowIndex = dataGrid.StackedHeaderRows.IndexOf(stackedHeaderRow);
                foreach (DataGridStackedColumn stackedColumn in stackedHeaderRow.Columns)
                {
                    var stackColumnIndex = stackedHeaderRow.Columns.IndexOf(stackedColumn);
                    // childSequence lists the grid column indexes under this stacked column. The
                    // indexes returned by GetIntersectedChildColumn are removed, and from the
                    // second stacked row on, the list is intersected with what CheckChildSequence
                    // returns for the row above.
                    var childSequence = SfDataGridHelpers.GetChildSequence(dataGrid, stackedColumn, rowIndex);
                    childSequence.Sort();
                    childSequence = childSequence.Except(SfDataGridHelpers.GetIntersectedChildColumn(dataGrid, childSequence, stackedHeaderRow, stackedColumn)).ToList();
                    if (!(rowIndex - 1 < 0))
                    {
                        var prevResult = SfDataGridHelpers.CheckChildSequence(dataGrid, childSequence, dataGrid.StackedHeaderRows[rowIndex - 1], stackedColumn);
                        childSequence = prevResult.Intersect(childSequence).ToList();
                    }
                    // Splits the sorted indexes into runs of consecutive numbers, keyed by each
                    // run's last value, so children that are not adjacent get separate merged
                    // spans. Example: [1, 2, 3, 5, 6] gives keys 3, 3, 3, 6, 6 and runs {1, 2, 3}
                    // and {5, 6}.
                    var result = from seq in childSequence.GroupBy(num => childSequence.Where(candidate => candidate >= num).OrderBy(candidate => candidate).TakeWhile((candidate, index) => candidate == num + index).Last())
                                 select seq.OrderBy(num => num);
                    foreach (IOrderedEnumerable<int> stackChildSequence in result)
                    {
                        var childSequenceList = stackChildSequence.ToList();
                        // left and right are the two ends of the run, shifted by
                        // ResolveToScrollColumnIndex(dataGrid, 0).
                        var right = childSequenceList.Max() + GridIndexResolver.ResolveToScrollColumnIndex(dataGrid, 0);
                        var left = childSequenceList.Min() + GridIndexResolver.ResolveToScrollColumnIndex(dataGrid, 0);

                        // Converts to sheet columns counted from prevRowColumnIndex, the column
                        // cursor at the start of this stacked row. Example with ExcelColumnIndex
                        // 1: left 2 and right 4 give columns 3 to 5. With a column cursor of 0,
                        // the span is left + 1 to right + 1, and the start is held at or after
                        // prevRowColumnIndex.
                        int startingColumnIndex = exportOption.ExcelColumnIndex == 0 ? Math.Max(left + 1, prevRowColumnIndex) : left + prevRowColumnIndex;
                        int endingColumnIndex = exportOption.ExcelColumnIndex == 0 ? right + 1 : right + prevRowColumnIndex;

                        // Both ends move left by the number of group descriptions; with 2
                        // descriptions, a span of 5 to 7 becomes 3 to 5.
                        if (dataGrid.View.GroupDescriptions.Count > 0)
                        {
                            startingColumnIndex -= dataGrid.View.GroupDescriptions.Count;
                            endingColumnIndex -= dataGrid.View.GroupDescriptions.Count;
                        }

                        if (exportOption.ExcludedColumns.Count > 0)
                        {
                            var excludedColumnEnumerable = exportOption.ExcludedColumns.Select(col => dataGrid.Columns.IndexOf(dataGrid.Columns[col]) + GridIndexResolver.ResolveToScrollColumnIndex(dataGrid, 0));
                            if (startingColumnIndex > prevRowColumnIndex)
                            {
                                // Excluded columns before the span shift both ends left by their
                                // count, held at or after prevRowColumnIndex, when the start is
                                // past that cursor. Excluded columns inside the span then shorten
                                // its end. Example: left 3, right 5, with excluded indexes 1 and
                                // 4: both ends drop by 1, then the end drops by 1 more.
                                var startingColumnNumber = excludedColumnEnumerable.Count(index => Enumerable.Range(0, left).Contains(index));
                                startingColumnIndex = startingColumnIndex - startingColumnNumber < prevRowColumnIndex ? prevRowColumnIndex : (startingColumnIndex - startingColumnNumber);
                                endingColumnIndex = endingColumnIndex - startingColumnNumber < prevRowColumnIndex ? prevRowColumnIndex : (endingColumnIndex - startingColumnNumber);
                            }
                            var endingColumnNumber = excludedColumnEnumerable.Count(index => Enumerable.Range(left, right - left + 1).Contains(index));
                            endingColumnIndex = endingColumnIndex - endingColumnNumber;
                        }

                        // A span whose columns are all excluded ends before it starts and is
                        // skipped.
                        if (startingColumnIndex > endingColumnIndex)
                        {
                            continue;
                        }
                        // The first stacked row merges only its own row. Later rows extend the
                        // merge upward by the height limit reported for the span against the row
                        // above. If the start cell is already merged, the new merge begins at that
                        // merge's first column.
                        var mergeIndex = rowIndex == 0 ? 0 : SfDataGridHelpers.GetHeightLimit(dataGrid, new CoveredCellInfo(left, right), rowIndex - 1);
                        var startcell = exportOption.Sheet[exportOption.ExcelRowIndex, startingColumnIndex];
                        startcell = startcell.IsMerged ? startcell.MergeArea : startcell;
                        var mergedArea = exportOption.Sheet[exportOption.ExcelRowIndex - mergeIndex, startcell.Column, exportOption.ExcelRowIndex, endingColumnIndex];
                        mergedArea.Merge();
                        mergedArea.VerticalAlignment = ExcelVAlign.VAlignCenter;
                        mergedArea.HorizontalAlignment = ExcelHAlign.HAlignCenter;

                        if (exportOption.StackedHeaderStyle != null)
                        {
                            this.ApplyCellStyle(mergedArea, exportOption.StackedHeaderStyle);
                        }
                        else if (exportOption.CanApplyGridStyle)
                        {
                            DataGridExportCellStyle stackedHeaderStyle = new DataGridExportCellStyle();

                            stackedHeaderStyle.BackgroundColor = ((SolidColorBrush)dataGrid.DefaultStyle.StackedHeaderRowBackground).Color;
                            stackedHeaderStyle.TextColor = dataGrid.DefaultStyle.StackedHeaderRowTextColor;
                            stackedHeaderStyle.BorderColor = dataGrid.DefaultStyle.GridLineColor;
                            this.ApplyCellStyle(mergedArea, stackedHeaderStyle);
                        }

                        // The stacked header shows the stacked column's Text, or the handler's
                        // CellValue when the event is not handled; a handled event leaves the
                        // merged cell empty.
                        if (CellExporting != null)
                        {
                            DataGridCellExcelExportingEventArgs exportingEventArgs = new DataGridCellExcelExportingEventArgs(mergedArea, ExportCellType.StackedHeaderCell, stackedColumn.Text, null, exportOption.DetailsViewDefinition, exportOption.ChildLevel, stackedColumn.MappingName, null);
                            this.CellExporting(dataGrid, exportingEventArgs);

                            if (!exportingEventArgs.Handled && exportingEventArgs.CellValue != null)
                            {
                                mergedArea.Text = exportingEventArgs.CellValue.ToString();
                            }
                        }
                        else
                        {
                            mergedArea.Text = stackedColumn.Text;
                        }
                        childSequence.Clear();
                    }
                }
                exportOption.ExcelRowIndex++;
            }
        }

        /// <summary>
        /// Sets the column width.
        /// </summary>
        /// <param name="worksheet">Worksheet.</param>
        /// <param name="columnIndex">The column start index of the worksheet.</param>
        /// <param name="excludeColumns">Columns to exclude while exporting.</param>
        internal void SetColumnWidth(SfDataGrid dataGrid, IEnumerable<DataGridColumn> columns, IWorksheet worksheet, int columnIndex, List<string> excludeColumns)
        {
            // Widths are set one sheet column after another from columnIndex, in column order. A
            // NaN ActualWidth leaves that sheet column unchanged but still moves to the next one,
            // so later widths stay aligned. On iOS, widths are raised to at least the grid's
            // DefaultColumnWidth.
            foreach (DataGridColumn column in columns)
            {
                if (!double.IsNaN(column.ActualWidth))
                {
                    int width = (int)column.ActualWidth;
                    if (DeviceInfo.Platform == DevicePlatform.iOS)
                    {
                        width = (int)Math.Max(width, dataGrid.DefaultColumnWidth);
                    }
                    worksheet.SetColumnWidthInPixels(columnIndex, width);
                }
                columnIndex++;
            }
        }


        /// <summary>
        /// Apply cell style in Excel.
        /// </summary>
        /// <param name="excelRange"><see cref="IRange"/>.</param> 
        /// <param name="exportCellStyle">Custom cell options</param>
        internal void ApplyCellStyle(IRange excelRange, DataGridExportCellStyle exportCellStyle)
        {
            // A null style leaves the range untouched, so callers can pass optional styles
            // straight through.
            if (exportCellStyle is null)
            {
                return;
            }
            // BeginUpdate and EndUpdate bracket the changes so the style is applied as one batch.
            // Only properties that are set in the style are changed; the rest of the cell format
            // stays.
            excelRange.CellStyle.BeginUpdate();
            if (exportCellStyle.BackgroundColor != null)
            {
                excelRange.CellStyle.Color = ExportingHelper.ConvertToExcelColor(exportCellStyle.BackgroundColor);
            }

            if (exportCellStyle.TextColor != null)
            {
                excelRange.CellStyle.Font.RGBColor = ExportingHelper.ConvertToExcelColor(exportCellStyle.TextColor);
            }

            // A border colour turns on thin borders for the range. The two diagonal lines are then
            // set to none, so only the non-diagonal lines show.
            if (exportCellStyle.BorderColor != null)
            {
                excelRange.Borders.LineStyle = ExcelLineStyle.Thin;
                excelRange.Borders[ExcelBordersIndex.DiagonalDown].LineStyle = ExcelLineStyle.None;
                excelRange.Borders[ExcelBordersIndex.DiagonalUp].LineStyle = ExcelLineStyle.None;
                excelRange.Borders.ColorRGB = ExportingHelper.ConvertToExcelColor(exportCellStyle.BorderColor);
            }

            //Font info
            if (exportCellStyle.FontInfo != null)
            {
                // FontInfo sets bold, italic, underline, size and font name together, so a
                // FontInfo overrides all five at once.
                excelRange.CellStyle.Font.Bold = exportCellStyle.FontInfo.Bold;
                excelRange.CellStyle.Font.Italic = exportCellStyle.FontInfo.Italic;
                excelRange.CellStyle.Font.Underline = exportCellStyle.FontInfo.Underline;
                excelRange.CellStyle.Font.Size = exportCellStyle.FontInfo.Size;
                excelRange.CellStyle.Font.FontName = exportCellStyle.FontInfo.FontName;
            }
            excelRange.CellStyle.EndUpdate();
        }

        internal void SetColumnAlignment(DataGridColumn column, ExportCellType celltype, IRange cellarea)
        {
            // Every cell type is centred vertically. Horizontal alignment comes from
            // HeaderTextAlignment for header cells and from CellTextAlignment for record and
            // unbound cells; table summary cells are set to left. Other cell types, and alignments
            // other than Start, Center and End, keep the existing horizontal alignment.
            cellarea.VerticalAlignment = ExcelVAlign.VAlignCenter;

            if (celltype == ExportCellType.HeaderCell)
            {
                if (column.HeaderTextAlignment == Microsoft.Maui.TextAlignment.Center)
                {
                    cellarea.HorizontalAlignment = ExcelHAlign.HAlignCenter;
                }
                else if (column.HeaderTextAlignment == Microsoft.Maui.TextAlignment.End)
                {
                    cellarea.HorizontalAlignment = ExcelHAlign.HAlignRight;
                }
                else if (column.HeaderTextAlignment == Microsoft.Maui.TextAlignment.Start)
                {
                    cellarea.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                }
            }
            else if (celltype == ExportCellType.RecordCell || celltype == ExportCellType.TopUnboundCell || celltype == ExportCellType.FixedTopUnboundCell || celltype == ExportCellType.BottomUnboundCell || celltype == ExportCellType.FixedBottomUnboundCell)
            {
                if (column.CellTextAlignment == Microsoft.Maui.TextAlignment.Center)
                {
                    cellarea.HorizontalAlignment = ExcelHAlign.HAlignCenter;
                }
                else if (column.CellTextAlignment == Microsoft.Maui.TextAlignment.End)
                {
                    cellarea.HorizontalAlignment = ExcelHAlign.HAlignRight;
                }
                else if (column.CellTextAlignment == Microsoft.Maui.TextAlignment.Start)
                {
                    cellarea.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                }
            }
            else if (celltype == ExportCellType.TopTableSummaryCell || celltype == ExportCellType.BottomTableSummaryCell)
            {
                cellarea.HorizontalAlignment = ExcelHAlign.HAlignLeft;
            }
        }

        /// <summary>
        /// Method to Calculate cell value and export to Excel.
        /// </summary> 
        /// <param name="dataGrid">SfDataGrid.</param>
        /// <param name="record">Record entry.</param> 
        /// <param name="column">Grid column.</param>
        /// <param name="cellarea">Cell area.</param>
        /// <param name="isUnbound">Identify whether column is unbound column.</param>
        /// <param name="pagedRecord">Paged record.</param>
        /// <param name="exportOption">ExcelExportingOptions.</param>
#pragma warning disable MA0051
        [RequiresUnreferencedCode("The CalculateExcelCellValue method is not trim compatible")]
        private void CalculateExcelCellValue(SfDataGrid dataGrid, RecordEntry record, DataGridColumn column, IRange cellarea, DataGridExcelExportingOption exportOption, bool isUnbound = false, object pagedRecord = null)
        {
            // Produces and writes one ordinary or unbound cell. Text mode stores the column's
            // formatted display value; the other mode stores the raw bound value through
            // ExportCellFormat, while unbound values are formatted in both modes. A CellExporting
            // handler sees that value and may replace it; a handled event or a null result leaves
            // the cell empty.
            object cellValue = null;

            // A merged target cell is replaced by its merge area, so the value fills the merged
            // block.
            cellarea = cellarea.IsMerged ? cellarea.MergeArea : cellarea;

            var itemProvider = dataGrid.View?.GetPropertyAccessProvider();
            var dataSource = (record != null) ? record.Data : pagedRecord;

            if (dataSource == null)
            {
                return;
            }

            if (exportOption.ExportMode == ExportMode.Text)
            {
                if (isUnbound == false)
                {
                    cellValue = column.GetFormattedValue(SfDataGridHelpers.GetCellValue(dataGrid, dataSource, column.MappingName));
                }
                else
                {
                    cellValue = column.GetFormattedValue(SfDataGridHelpers.GetUnboundCellValue(dataGrid, column, dataSource));
                }
            }
            else
            {
                if (isUnbound == false)
                {
                    cellValue = SfDataGridHelpers.GetCellValue(dataGrid, dataSource, column.MappingName);
                }
                else
                {
                    // Unbound cells go through GetFormattedValue even outside Text mode, so
                    // ExportCellFormat receives the formatted result rather than the raw value.
                    cellValue = column.GetFormattedValue(SfDataGridHelpers.GetUnboundCellValue(dataGrid, column, dataSource));
                }
            }
            if (CellExporting != null)
            {
                DataGridCellExcelExportingEventArgs exportingEventArgs = new DataGridCellExcelExportingEventArgs(record, cellarea, ExportCellType.RecordCell, cellValue, dataSource, exportOption.DetailsViewDefinition, exportOption.ChildLevel, column.MappingName, itemProvider, pagedRecord);
                this.CellExporting(dataGrid, exportingEventArgs);

                if (!exportingEventArgs.Handled && exportingEventArgs.CellValue != null)
                {
                    if (exportOption.ExportMode == ExportMode.Text)
                    {
                        cellarea.Text = exportingEventArgs.CellValue.ToString();
                    }
                    else
                    {
                        ExportCellFormat(cellarea, exportingEventArgs.CellValue, column);
                    }
                }
            }
            else if (cellValue != null)
            {
                if (exportOption.ExportMode == ExportMode.Text)
                {
                    cellarea.Text = cellValue.ToString();
                }
                else
                {
                    ExportCellFormat(cellarea, cellValue, column);
                }
            }
        }
#pragma warning restore MA0051

        private bool CanExportGroup(ICollectionViewAdv collectionView, DataGridExcelExportingOption exportOption)
        {
            // Groups are exported when group export is on and the view has groups, except for a
            // paged view exported across all pages, which is written as a flat list instead.
            return exportOption.CanExportGroups && collectionView.Groups != null && !(collectionView is PagedCollectionView && exportOption.CanExportAllPages);
        }

        #endregion
    }
}
