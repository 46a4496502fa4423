/*
 * Builds a PDF table from a data grid by walking its view and appending a PDF row for each grid
 * row, then draws that table onto a page. ExportToPdf prepares the page and raises the header and
 * footer event before ExportToPdfGrid fills the table; every cell value passes through
 * ExportCellToPdf, where CellExporting handlers may change or suppress it, and each finished row
 * raises RowExporting. The option object carries state between the methods: ExportToPdfGrid stores
 * the exported column list and the current table summary position on it, and the other methods
 * read them back. Details views recurse through ExportToPdfGrid with a child option.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Maui.Data;
using Syncfusion.Maui.DataGrid.Helper;
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;

namespace Syncfusion.Maui.DataGrid.Exporting
{
    /// <summary>
    /// Provides methods and events to export a <see cref="SfDataGrid"/> to a PDF document: the
    /// rows the grid shows, in its order (stacked headers and header as the table's header rows,
    /// then unbound rows, table summaries, groups with their captions and summaries or records,
    /// and details views), as <see cref="DataGridPdfExportingOption"/> says.
    /// </summary>
    /// <example>
    /// <code>
    /// DataGridPdfExportingController pdfExportingController = new DataGridPdfExportingController();
    /// PdfDocument document = pdfExportingController.ExportToPdf(dataGrid, new DataGridPdfExportingOption());
    /// document.Save(stream);
    /// </code>
    /// </example>
    public class DataGridPdfExportingController
    {
        #region Events

        /// <summary>
        /// Occurs when a cell is exported; a handler may replace its value, or set Handled to
        /// leave it empty.
        /// </summary>
        public event EventHandler<DataGridCellPdfExportingEventArgs> CellExporting;

        /// <summary>
        /// Occurs when a row has been exported; a handler may change the PDF row.
        /// </summary>
        public event EventHandler<DataGridRowPdfExportingEventArgs> RowExporting;

        /// <summary>
        /// Occurs once the first page exists, for a handler to set the pages' header and footer.
        /// </summary>
        public event EventHandler<DataGridPdfHeaderFooterEventArgs> HeaderAndFooterExporting;

        /// <summary>
        /// Occurs before a record's child grid is exported; a handler may cancel it.
        /// </summary>
        public event EventHandler<DataGridChildPdfExportingEventArgs> DataGridChildPdfExporting;

        #endregion

        #region Methods

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> to a new PDF document.
        /// </summary>
        /// <param name="dataGrid">The <see cref="SfDataGrid"/>.</param>
        /// <returns>The document.</returns>
        public PdfDocument ExportToPdf(SfDataGrid dataGrid)
        {
            return this.ExportToPdf(dataGrid, new DataGridPdfExportingOption());
        }

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> to the option's PDF document, or a new one, from the
        /// option's start page and point.
        /// </summary>
        /// <param name="dataGrid">The <see cref="SfDataGrid"/>.</param>
        /// <param name="exportOption">The options.</param>
        /// <returns>The document.</returns>
        public PdfDocument ExportToPdf(SfDataGrid dataGrid, DataGridPdfExportingOption exportOption)
        {
            // The option's document, when given, is written into and returned as the same
            // instance.
            var document = exportOption.PdfDocument ?? new PdfDocument();
            // Pages are added until the start index exists; for example a new document with no
            // pages and StartPageIndex 2 gets three pages, and the grid starts on the third.
            while (document.Pages.Count <= exportOption.StartPageIndex)
            {
                document.Pages.Add();
            }

            var page = document.Pages[exportOption.StartPageIndex];
            // Raised before the table is built or drawn, with the start page and the document's
            // template, and with the grid as the sender.
            this.HeaderAndFooterExporting?.Invoke(dataGrid, new DataGridPdfHeaderFooterEventArgs(dataGrid, page, document.Template));
            var pdfGrid = this.ExportToPdfGrid(dataGrid, dataGrid.View, exportOption);
            if (exportOption.CanExportSwitchColumnAsFormFields)
            {
                // The controller turns the switch cells' "CheckBoxField,<bool>" texts into check
                // box fields as the grid is drawn.
                _ = new SwitchColumnExportingController(document, pdfGrid);
            }

            // The order matters: the check box controller is created before the draw it acts on.
            pdfGrid.Draw(page, exportOption.StartPoint);
            return document;
        }

        /// <summary>
        /// Exports the <see cref="SfDataGrid"/> to a PDF grid that is not drawn yet.
        /// </summary>
        /// <param name="dataGrid">The <see cref="SfDataGrid"/>.</param>
        /// <param name="collectionView">The grid's view, or null for the header alone.</param>
        /// <param name="exportOption">The options.</param>
        /// <returns>The PDF grid.</returns>
        public PdfGrid ExportToPdfGrid(SfDataGrid dataGrid, ICollectionViewAdv collectionView, DataGridPdfExportingOption exportOption)
        {
            // Stores the exported columns on the option, in grid order without excluded mapping
            // names; the other export methods read this list, so it must be set before any row is
            // added.
            exportOption.Columns = dataGrid.Columns.Where(column => !exportOption.ExcludedColumns.Contains(column.MappingName)).ToList();
            var columns = exportOption.Columns.ToList();
            // CanRepeatHeaders repeats the header rows on every page, and columns may overflow the
            // page width unless all of them must fit one page.
            var pdfGrid = new PdfGrid { RepeatHeader = exportOption.CanRepeatHeaders };
            pdfGrid.Style.AllowHorizontalOverflow = !exportOption.CanFitAllColumnsInOnePage;
            // With no exported columns the table is left empty: no header, no rows, and no cell or
            // row events.
            if (columns.Count == 0)
            {
                return pdfGrid;
            }

            pdfGrid.Columns.Add(columns.Count);
            for (int index = 0; index < columns.Count; index++)
            {
                // Uses the grid's measured width only when asked and when the column has one; an
                // unmeasured column, whose ActualWidth is NaN, gets DefaultColumnWidth.
                pdfGrid.Columns[index].Width = exportOption.CanExportColumnWidth && !double.IsNaN(columns[index].ActualWidth) ? (float)columns[index].ActualWidth : exportOption.DefaultColumnWidth;
            }

            if (exportOption.CanExportStackedHeaders)
            {
                this.ExportStackedHeadersToPdf(dataGrid, pdfGrid, exportOption);
            }

            if (exportOption.CanExportHeader)
            {
                this.ExportHeaderToPdf(dataGrid, pdfGrid, exportOption);
            }

            // A null view or one without records stops after the header rows, so table summaries
            // and unbound rows are not exported either.
            if (collectionView is null || collectionView.Records.Count == 0)
            {
                return pdfGrid;
            }

            // The same order as the grid shows: fixed-top unbound rows, top table summaries, top
            // unbound rows, groups or records, bottom unbound rows, bottom table summaries,
            // fixed-bottom unbound rows.
            this.ExportUnboundRowsToPdf(dataGrid, pdfGrid, exportOption, DataGridUnboundRowPosition.Top, false);
            // The position is passed through the option: ExportTableSummariesToPdf reads it, so it
            // must be set right before each call.
            exportOption.TableSummaryPosition = SummaryRowPosition.Top;
            this.ExportTableSummariesToPdf(dataGrid, collectionView, pdfGrid, exportOption);
            this.ExportUnboundRowsToPdf(dataGrid, pdfGrid, exportOption, DataGridUnboundRowPosition.Top, true);
            // Three ways to walk the data: groups when grouping is on, unless every page of a
            // paged view is exported; every page's items of a paged view; otherwise the view's
            // records in order.
            var pagedView = collectionView as PagedCollectionView;
            if (exportOption.CanExportGroups && collectionView.Groups != null && !(pagedView != null && exportOption.CanExportAllPages))
            {
                // Only top-level groups with items are exported here; each one recurses into its
                // subgroups.
                foreach (var group in collectionView.TopLevelGroup.Groups.Where(group => group.ItemsCount > 0))
                {
                    this.ExportGroupToPdf(dataGrid, collectionView, group, pdfGrid, exportOption);
                }
            }
            else if (pagedView != null && exportOption.CanExportAllPages)
            {
                foreach (var item in pagedView.GetInternalList())
                {
                    // These items come without record entries, so the record is null:
                    // CellExporting handlers get no record and no details view is exported for
                    // these rows.
                    this.ExportRecordToPdf(dataGrid, null, item, pdfGrid, exportOption);
                }
            }
            else
            {
                foreach (var record in collectionView.Records)
                {
                    this.ExportRecordToPdf(dataGrid, record, record.Data, pdfGrid, exportOption);
                }
            }

            this.ExportUnboundRowsToPdf(dataGrid, pdfGrid, exportOption, DataGridUnboundRowPosition.Bottom, false);
            exportOption.TableSummaryPosition = SummaryRowPosition.Bottom;
            this.ExportTableSummariesToPdf(dataGrid, collectionView, pdfGrid, exportOption);
            this.ExportUnboundRowsToPdf(dataGrid, pdfGrid, exportOption, DataGridUnboundRowPosition.Bottom, true);
            return pdfGrid;
        }

        /// <summary>
        /// Writes a cell's value, after the CellExporting handlers: nothing when a handler handled
        /// it, a handler's value when it gave one.
        /// </summary>
        private void ExportCellToPdf(SfDataGrid dataGrid, PdfGridCell pdfCell, RecordEntry record, object rowData, ExportCellType cellType, object cellValue, string columnName, DataGridPdfExportingOption exportOption)
        {
            // The event args are built only when a handler is attached; without one the value is
            // written as given.
            if (this.CellExporting != null)
            {
                var args = new DataGridCellPdfExportingEventArgs(record, pdfCell, cellType, cellValue, rowData, exportOption.DetailsViewDefinition, exportOption.ChildLevel, columnName, dataGrid.View?.GetPropertyAccessProvider(), rowData);
                this.CellExporting(dataGrid, args);
                if (args.Handled)
                {
                    return;
                }

                // A handler that leaves CellValue null keeps the original value, so null cannot
                // replace a value here; Handled is the way to leave the cell empty.
                cellValue = args.CellValue ?? cellValue;
            }

            // Values are written as text, and a null value becomes an empty string.
            pdfCell.Value = cellValue?.ToString() ?? string.Empty;
        }

        private void ExportStackedHeadersToPdf(SfDataGrid dataGrid, PdfGrid pdfGrid, DataGridPdfExportingOption exportOption)
        {
            var columns = exportOption.Columns.ToList();
            foreach (var stackedHeaderRow in dataGrid.StackedHeaderRows)
            {
                // Each stacked header row adds one PDF header row; they come above the column
                // header row because ExportToPdfGrid calls this method first.
                var row = this.AddRow(pdfGrid.Headers, dataGrid.HeaderRowHeight, exportOption);
                // One style object is shared by all stacked cells in the row.
                var style = CreateCellStyle(exportOption, exportOption.StackedHeaderStyle, dataGrid.DefaultStyle.StackedHeaderRowBackground, dataGrid.DefaultStyle.StackedHeaderRowTextColor);
                foreach (var stackedColumn in stackedHeaderRow.Columns)
                {
                    // A stacked cell spans from its first to its last exported child column.
                    var children = SfDataGridHelpers.GetChildSequence(dataGrid, stackedColumn, 0).Select(child => columns.IndexOf(dataGrid.Columns[child])).Where(index => index >= 0).ToList();
                    if (children.Count > 0)
                    {
                        // The cell sits at the first exported child's position and spans through
                        // the last; for children at exported positions 1, 2 and 4 it sits at 1
                        // with span 4, covering column 3 too. A stacked column whose children are
                        // all excluded is skipped.
                        var cell = row.Cells[children.Min()];
                        cell.ColumnSpan = children.Max() - children.Min() + 1;
                        cell.Style = style;
                        this.ExportCellToPdf(dataGrid, cell, null, null, ExportCellType.StackedHeaderCell, stackedColumn.Text, stackedColumn.MappingName, exportOption);
                    }
                }
            }
        }

        private void ExportHeaderToPdf(SfDataGrid dataGrid, PdfGrid pdfGrid, DataGridPdfExportingOption exportOption)
        {
            // Header rows take the grid's header row height, not the record row height.
            var row = this.AddRow(pdfGrid.Headers, dataGrid.HeaderRowHeight, exportOption);
            var columns = exportOption.Columns.ToList();
            for (int index = 0; index < columns.Count; index++)
            {
                row.Cells[index].Style = CreateCellStyle(exportOption, exportOption.HeaderStyle, dataGrid.DefaultStyle.HeaderRowBackground, dataGrid.DefaultStyle.HeaderRowTextColor);
                // The header shows HeaderText, or the mapping name when HeaderText is null.
                this.ExportCellToPdf(dataGrid, row.Cells[index], null, null, ExportCellType.HeaderCell, columns[index].HeaderText ?? columns[index].MappingName, columns[index].MappingName, exportOption);
            }
        }

        private void ExportRecordToPdf(SfDataGrid dataGrid, RecordEntry record, object rowData, PdfGrid pdfGrid, DataGridPdfExportingOption exportOption)
        {
            // The row is added before the background is chosen, so the row count includes this
            // row.
            var row = this.AddRow(pdfGrid.Rows, dataGrid.RowHeight, exportOption);
            var columns = exportOption.Columns.ToList();
            // The alternate background goes to rows whose position in the table body, counting
            // unbound, summary and caption rows too, divides evenly by AlternationRowCount; with a
            // count of 2 the second, fourth and so on get it, when the grid's style has an
            // alternate background.
            var background = pdfGrid.Rows.Count % dataGrid.AlternationRowCount == 0 && dataGrid.DefaultStyle.IsAlternateRowBackground() ? dataGrid.DefaultStyle.AlternateRowBackground : dataGrid.DefaultStyle.RowBackground;
            for (int index = 0; index < columns.Count; index++)
            {
                var column = columns[index];
                row.Cells[index].Style = CreateCellStyle(exportOption, exportOption.RecordStyle, background, dataGrid.DefaultStyle.RowTextColor);
                // Unbound columns compute their value from the row data; other columns read the
                // mapped property.
                object value = column is DataGridUnboundColumn ? SfDataGridHelpers.GetUnboundCellValue(dataGrid, column, rowData) : SfDataGridHelpers.GetCellValue(dataGrid, rowData, column.MappingName);
                // With form fields on, a check box cell becomes a marker text, such as
                // "CheckBoxField,True" for a value whose text is true in any letter case and
                // "CheckBoxField,False" otherwise, null included; template columns keep the raw
                // value and other columns use the column's formatting.
                value = column is DataGridCheckBoxColumn && exportOption.CanExportSwitchColumnAsFormFields
                    ? "CheckBoxField," + (value?.ToString().ToLowerInvariant() == "true")
                    : column is DataGridTemplateColumn ? value : column.GetFormattedValue(value);
                this.ExportCellToPdf(dataGrid, row.Cells[index], record, rowData, ExportCellType.RecordCell, value, column.MappingName, exportOption);
            }

            // Raised after all cells are filled and before the details view rows, with the first
            // cell's style as the row's; columns is never empty here because ExportToPdfGrid
            // returns earlier otherwise.
            this.RowExporting?.Invoke(dataGrid, new DataGridRowPdfExportingEventArgs(record, row, pdfGrid, ExportRowType.RecordRow, row.Cells[0].Style, rowData));
            // Details rows follow the record row directly, only for a real record entry, and only
            // when it is expanded unless every details view is exported.
            if (record != null && exportOption.CanExportDetailsView && (record.IsExpanded || exportOption.CanExportAllDetails))
            {
                this.ExportDetailsViewToPdf(dataGrid, record, pdfGrid, exportOption);
            }
        }

        private void ExportDetailsViewToPdf(SfDataGrid dataGrid, RecordEntry record, PdfGrid pdfGrid, DataGridPdfExportingOption exportOption)
        {
            // Only definitions that carry a grid are exported, each giving one nested table per
            // record.
            foreach (var definition in dataGrid.DetailsViewDefinition.OfType<DataGridViewDefinition>().Where(definition => definition.DataGrid != null))
            {
                if (this.DataGridChildPdfExporting != null)
                {
                    var args = new DataGridChildPdfExportingEventArgs(record, definition.RelationalColumn, exportOption.ChildLevel, dataGrid, exportOption);
                    this.DataGridChildPdfExporting(dataGrid, args);
                    if (args.Cancel)
                    {
                        continue;
                    }
                }

                // A relational value that is null or not a collection gives no nested table for
                // that definition.
                if (dataGrid.View.GetPropertyAccessProvider().GetValue(record.Data, definition.RelationalColumn) is not IEnumerable items)
                {
                    continue;
                }

                // The definition's grid is the template of every child grid: it takes the record's
                // items for the export and gives them up after.
                var childGrid = definition.DataGrid;
                childGrid.ItemsSource = items;
                // The child option copies the width, height, style, grid line and details settings
                // and raises the child level; every other setting takes a new option's default,
                // and the child builds its own column list.
                var childOption = new DataGridPdfExportingOption
                {
                    ExcludedColumns = new List<string>(exportOption.ExcludedColumns),
                    CanExportColumnWidth = exportOption.CanExportColumnWidth,
                    CanExportRowHeight = exportOption.CanExportRowHeight,
                    DefaultColumnWidth = exportOption.DefaultColumnWidth,
                    DefaultRowHeight = exportOption.DefaultRowHeight,
                    CanApplyGridStyle = exportOption.CanApplyGridStyle,
                    GridLineType = exportOption.GridLineType,
                    CanExportDetailsView = exportOption.CanExportDetailsView,
                    CanExportAllDetails = exportOption.CanExportAllDetails,
                    CanExportSwitchColumnAsFormFields = exportOption.CanExportSwitchColumnAsFormFields,
                    HeaderStyle = exportOption.HeaderStyle,
                    RecordStyle = exportOption.RecordStyle,
                    ChildLevel = exportOption.ChildLevel + 1,
                    DetailsViewDefinition = definition,
                };
                var childPdfGrid = this.ExportToPdfGrid(childGrid, childGrid.View, childOption);
                // Cleared only after the nested table is complete, since ExportToPdfGrid reads the
                // items through the child grid's view; the next record then sets its own items.
                childGrid.ItemsSource = null;
                // The nested table goes into one cell spanning the parent's columns; this row is
                // added directly, so it gets no set height and raises no RowExporting.
                var row = pdfGrid.Rows.Add();
                row.Cells[0].ColumnSpan = pdfGrid.Columns.Count;
                row.Cells[0].Value = childPdfGrid;
            }
        }

        private void ExportGroupToPdf(SfDataGrid dataGrid, ICollectionViewAdv view, Group group, PdfGrid pdfGrid, DataGridPdfExportingOption exportOption)
        {
            var captionStyle = CreateCellStyle(exportOption, exportOption.GroupCaptionStyle, dataGrid.DefaultStyle.CaptionSummaryRowBackground, dataGrid.DefaultStyle.CaptionSummaryRowTextColor);
            // A group with caption summary details gets a summary-style caption row; otherwise a
            // single cell across all columns holds the caption text.
            if (group.SummaryDetails != null)
            {
                this.ExportSummaryRowToPdf(dataGrid, view, group.SummaryDetails, pdfGrid, exportOption, ExportRowType.CaptionSummaryRow, ExportCellType.GroupCaptionCell, captionStyle);
            }
            else
            {
                var row = this.AddRow(pdfGrid.Rows, dataGrid.RowHeight, exportOption);
                row.Cells[0].ColumnSpan = pdfGrid.Columns.Count;
                row.Cells[0].Style = captionStyle;
                this.ExportCellToPdf(dataGrid, row.Cells[0], null, null, ExportCellType.GroupCaptionCell, ExportingHelper.GetCaptionSummaryRowDetails(dataGrid, group), string.Empty, exportOption);
                this.RowExporting?.Invoke(dataGrid, new DataGridRowPdfExportingEventArgs(row, pdfGrid, ExportRowType.CaptionSummaryRow, captionStyle));
            }

            // Subgroups come before the group's own records and empty subgroups are skipped, so
            // the output follows the grid's nesting depth first.
            foreach (var child in group.Groups.Where(child => child.ItemsCount > 0))
            {
                this.ExportGroupToPdf(dataGrid, view, child, pdfGrid, exportOption);
            }

            foreach (var record in group.Records)
            {
                this.ExportRecordToPdf(dataGrid, record, record.Data, pdfGrid, exportOption);
            }

            // Group summaries are written only for bottom-level groups, after their records, one
            // row per summary.
            if (group.IsBottomLevel && exportOption.CanExportGroupSummary)
            {
                var summaryStyle = CreateCellStyle(exportOption, exportOption.GroupSummaryStyle, dataGrid.DefaultStyle.GroupSummaryRowBackground, dataGrid.DefaultStyle.GroupSummaryRowTextColor);
                foreach (var summary in group.Details.Summaries)
                {
                    this.ExportSummaryRowToPdf(dataGrid, view, summary, pdfGrid, exportOption, ExportRowType.GroupSummaryRow, ExportCellType.GroupSummaryCell, summaryStyle);
                }
            }
        }

        private void ExportTableSummariesToPdf(SfDataGrid dataGrid, ICollectionViewAdv view, PdfGrid pdfGrid, DataGridPdfExportingOption exportOption)
        {
            // The position comes from the option, set by the caller before each call.
            var position = exportOption.TableSummaryPosition;
            if (!exportOption.CanExportTableSummary)
            {
                return;
            }

            // Top and bottom summaries take their own option styles; both fall back to the table
            // summary background and the record text colour.
            var style = CreateCellStyle(exportOption, position == SummaryRowPosition.Top ? exportOption.TopTableSummaryStyle : exportOption.BottomTableSummaryStyle, dataGrid.DefaultStyle.TableSummaryRowBackground, dataGrid.DefaultStyle.RowTextColor);
            // Only the summary rows at the current position are written; the cast requires each
            // summary row to be a DataGridTableSummaryRow.
            foreach (var summary in view.Records.TableSummaries.Where(summary => ((DataGridTableSummaryRow)summary.SummaryRow).Position == position))
            {
                this.ExportSummaryRowToPdf(dataGrid, view, summary, pdfGrid, exportOption, position == SummaryRowPosition.Top ? ExportRowType.TopTableSummaryRow : ExportRowType.BottomTableSummaryRow, position == SummaryRowPosition.Top ? ExportCellType.TopTableSummaryCell : ExportCellType.BottomTableSummaryCell, style);
            }
        }

        private void ExportSummaryRowToPdf(SfDataGrid dataGrid, ICollectionViewAdv view, SummaryRecordEntry summary, PdfGrid pdfGrid, DataGridPdfExportingOption exportOption, ExportRowType rowType, ExportCellType cellType, PdfGridCellStyle style)
        {
            var row = this.AddRow(pdfGrid.Rows, dataGrid.RowHeight, exportOption);
            var columns = exportOption.Columns.ToList();
            // A summary shown in the row is one cell spanning every exported column with the row's
            // text; otherwise each column gets its own summary text by mapping name.
            if (summary.SummaryRow.ShowSummaryInRow)
            {
                row.Cells[0].ColumnSpan = columns.Count;
                row.Cells[0].Style = style;
                this.ExportCellToPdf(dataGrid, row.Cells[0], null, null, cellType, SummaryCreator.GetSummaryDisplayTextForRow(summary, view, null), string.Empty, exportOption);
            }
            else
            {
                for (int index = 0; index < columns.Count; index++)
                {
                    row.Cells[index].Style = style;
                    this.ExportCellToPdf(dataGrid, row.Cells[index], null, null, cellType, SummaryCreator.GetSummaryDisplayText(summary, columns[index].MappingName, view), columns[index].MappingName, exportOption);
                }
            }

            // Raised once all of the row's cells are written.
            this.RowExporting?.Invoke(dataGrid, new DataGridRowPdfExportingEventArgs(row, pdfGrid, rowType, style));
        }

        private void ExportUnboundRowsToPdf(SfDataGrid dataGrid, PdfGrid pdfGrid, DataGridPdfExportingOption exportOption, DataGridUnboundRowPosition position, bool belowSummary)
        {
            if (!exportOption.CanExportUnboundRows)
            {
                return;
            }

            var columns = exportOption.Columns.ToList();
            var style = CreateCellStyle(exportOption, exportOption.UnboundRowStyle, dataGrid.DefaultStyle.UnboundRowBackground, dataGrid.DefaultStyle.UnboundRowTextColor);
            // The position and the belowSummary flag pick which unbound rows are written;
            // ExportToPdfGrid calls this four times around the table summaries.
            foreach (var unboundRow in ExportingHelper.GetUnboundRows(dataGrid, position, belowSummary))
            {
                var row = this.AddRow(pdfGrid.Rows, dataGrid.RowHeight, exportOption);
                // The row's index in the grid, so the QueryUnboundRow handler gets the same row
                // index the grid itself uses.
                var rowIndex = GridIndexResolver.ResolveUnboundRowToRowIndex(dataGrid, unboundRow);
                // Bottom rows and any other position map to the bottom cell type.
                var cellType = unboundRow.Position switch
                {
                    DataGridUnboundRowPosition.FixedTop => ExportCellType.FixedTopUnboundCell,
                    DataGridUnboundRowPosition.Top => ExportCellType.TopUnboundCell,
                    DataGridUnboundRowPosition.FixedBottom => ExportCellType.FixedBottomUnboundCell,
                    _ => ExportCellType.BottomUnboundCell,
                };
                for (int index = 0; index < columns.Count; index++)
                {
                    // The column's index in the full column list, not in the exported list, is
                    // resolved, so excluded columns do not shift the coordinates given to the
                    // QueryUnboundRow handler.
                    var columnIndex = GridIndexResolver.ResolveToScrollColumnIndex(dataGrid, dataGrid.Columns.IndexOf(columns[index]));
                    var value = dataGrid.RaiseQueryUnboundRow(unboundRow, DataGridUnboundActions.QueryData, null, columns[index], columns[index].CellType, new RowColumnIndex(rowIndex, columnIndex)).Value;
                    row.Cells[index].Style = style;
                    // The unbound row itself is passed as the row data.
                    this.ExportCellToPdf(dataGrid, row.Cells[index], null, unboundRow, cellType, value, columns[index].MappingName, exportOption);
                }

                this.RowExporting?.Invoke(dataGrid, new DataGridRowPdfExportingEventArgs(row, pdfGrid, ExportRowType.UnboundRow, style));
            }
        }

        private PdfGridRow AddRow(PdfGridRowCollection rows, double gridRowHeight, DataGridPdfExportingOption exportOption)
        {
            var row = rows.Add();
            // Uses the height the caller passes, header or record, or DefaultRowHeight when
            // heights are not exported.
            row.Height = exportOption.CanExportRowHeight ? (float)gridRowHeight : exportOption.DefaultRowHeight;
            return row;
        }

        /// <summary>
        /// Makes a cell's style: the option's style when set, otherwise the grid's colours when
        /// the grid's style applies; the borders follow the grid line type.
        /// </summary>
        private static PdfGridCellStyle CreateCellStyle(DataGridPdfExportingOption exportOption, PdfGridCellStyle optionStyle, Brush background, Color textColor)
        {
            var style = new PdfGridCellStyle();
            // An option style supplies only its background and text brushes; its other settings
            // are not copied.
            if (optionStyle != null)
            {
                style.BackgroundBrush = optionStyle.BackgroundBrush;
                style.TextBrush = optionStyle.TextBrush;
            }
            else if (exportOption.CanApplyGridStyle)
            {
                // The grid's background must be a SolidColorBrush for this cast; when neither an
                // option style nor the grid style applies, both brushes stay unset.
                style.BackgroundBrush = new PdfSolidBrush(new PdfColor(ExportingHelper.ConvertToExcelColor(((SolidColorBrush)background).Color)));
                style.TextBrush = new PdfSolidBrush(new PdfColor(ExportingHelper.ConvertToExcelColor(textColor)));
            }

            // Hidden borders get a transparent pen: Horizontal hides left and right, Vertical
            // hides top and bottom, None hides all four, and any other type keeps the default
            // borders.
            var none = new PdfPen(new PdfColor(Syncfusion.Drawing.Color.Transparent));
            if (exportOption.GridLineType is GridLineType.Horizontal or GridLineType.None)
            {
                style.Borders.Left = style.Borders.Right = none;
            }

            if (exportOption.GridLineType is GridLineType.Vertical or GridLineType.None)
            {
                style.Borders.Top = style.Borders.Bottom = none;
            }

            return style;
        }

        #endregion
    }
}
