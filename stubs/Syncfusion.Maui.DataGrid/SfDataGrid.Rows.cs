// Stand-in for Syncfusion.Maui.DataGrid: how the data grid builds its row views from its view, in
// the grid's order: stacked headers, header, fixed-top unbound rows, top table summaries, top
// unbound rows, groups or records (with details views), bottom unbound rows, bottom table
// summaries, fixed-bottom unbound rows, and the load-more view.
using System.Collections;
using Syncfusion.Maui.Data;
using Syncfusion.Maui.DataGrid.Helper;
using Syncfusion.Maui.DataSource.Extensions;
using Syncfusion.Maui.GridCommon.ScrollAxis;

namespace Syncfusion.Maui.DataGrid
{
    /// <content>
    /// The row views.
    /// </content>
    public partial class SfDataGrid
    {
        /// <summary>
        /// Builds the row views again.
        /// </summary>
        internal void RefreshRows()
        {
            // Every call clears the grid and builds a view for every row, record and open details
            // view, and tapping a group caption or a details toggle repeats this in full. The
            // library's SfDataGrid instead creates views only for the rows in sight and reuses
            // them while scrolling.
            this.Clear();
            var columns = this.Columns.Where(column => column.Visible).ToList();
            foreach (var column in this.Columns)
            {
                // Every column, shown or hidden, gets DefaultColumnWidth clamped to its own
                // minimum and maximum. A column's Width and the grid's ColumnWidthMode therefore
                // have no effect here, unlike in the library, which sizes columns by them.
                column.ActualWidth = Math.Clamp(this.DefaultColumnWidth, column.MinimumWidth, Math.Max(column.MinimumWidth, column.MaximumWidth));
            }

            foreach (var stackedRow in this.StackedHeaderRows)
            {
                this.AddRow(new DataGridRow(), stackedRow.Columns.Select(stacked => new DataGridStackedHeaderCell { Text = stacked.Text }));
            }

            this.AddRow(new DataGridHeaderRow(), columns.Select(this.CreateHeaderCell));
            if (this.View == null)
            {
                return;
            }

            this.AddUnboundRows(DataGridUnboundRowPosition.FixedTop, columns);
            this.AddTableSummaryRows(SummaryRowPosition.Top, columns);
            this.AddUnboundRows(DataGridUnboundRowPosition.Top, columns);
            if (this.View.Groups != null)
            {
                foreach (var group in this.View.Groups)
                {
                    this.AddGroupRows(group, columns);
                }
            }
            else
            {
                foreach (var record in this.View.Records)
                {
                    this.AddRecordRows(record, columns);
                }
            }

            this.AddUnboundRows(DataGridUnboundRowPosition.Bottom, columns);
            this.AddTableSummaryRows(SummaryRowPosition.Bottom, columns);
            this.AddUnboundRows(DataGridUnboundRowPosition.FixedBottom, columns);
            if (this.AllowLoadMore)
            {
                this.Add(this.loadMoreView);
            }
        }

        private void AddRow(DataGridRow row, IEnumerable<View> cells)
        {
            foreach (var cell in cells)
            {
                row.Add(cell);
            }

            this.Add(row);
        }

        private DataGridHeaderCell CreateHeaderCell(DataGridColumn column)
        {
            var cell = new DataGridHeaderCell { Text = column.HeaderText ?? column.MappingName, Tapped = () => this.Sort(column) };
            if (column.HeaderStyle != null)
            {
                cell.Style = column.HeaderStyle;
            }

            if (column.HeaderTemplate != null)
            {
                cell.Content = (View)column.HeaderTemplate.CreateContent();
            }

            return cell;
        }

        private void AddGroupRows(Group group, List<DataGridColumn> columns)
        {
            var caption = group.SummaryDetails != null ? SummaryCreator.GetSummaryDisplayTextForRow(group.SummaryDetails, this.View!, null) : this.GetGroupCaptionText(group);
            this.AddRow(new DataGridRow(), new[] { new DataGridCaptionSummaryCell { Text = caption, Tapped = () => this.ToggleGroup(group) } });
            if (!group.IsExpanded)
            {
                return;
            }

            foreach (var child in group.Groups)
            {
                this.AddGroupRows(child, columns);
            }

            foreach (var record in group.Records)
            {
                this.AddRecordRows(record, columns);
            }

            if (group.IsBottomLevel)
            {
                foreach (var summary in group.Details.Summaries)
                {
                    this.AddSummaryRow(summary, columns, () => new DataGridGroupSummaryCell());
                }
            }
        }

        private void ToggleGroup(Group group)
        {
            if (this.AllowGroupExpandCollapse)
            {
                group.IsExpanded = !group.IsExpanded;
                this.RefreshRows();
            }
        }

        private void AddRecordRows(RecordEntry record, List<DataGridColumn> columns)
        {
            var row = new DataGridRow { RowData = record.Data };
            if (this.DetailsViewDefinition.Count > 0)
            {
                row.Add(new DataGridCell { Text = record.IsExpanded ? "-" : "+", Tapped = () => this.ToggleDetailsView(record) });
            }

            this.AddRow(row, columns.Select(column => this.CreateRecordCell(record, column)));
            if (!record.IsExpanded)
            {
                return;
            }

            foreach (var definition in this.DetailsViewDefinition)
            {
                var details = new DataGridRow { Padding = this.DetailsViewPadding };
                if (definition is TemplateViewDefinition template && template.RowTemplate != null)
                {
                    var content = (View)template.RowTemplate.CreateContent();
                    content.BindingContext = record;
                    details.Add(content);
                }
                else if (definition is DataGridViewDefinition child && child.DataGrid != null && record.Data.GetPropertyValue(child.RelationalColumn) is IEnumerable items)
                {
                    var grid = new SfDataGrid { RowHeight = child.DataGrid.RowHeight, HeaderRowHeight = child.DataGrid.HeaderRowHeight, DefaultColumnWidth = child.DataGrid.DefaultColumnWidth };
                    foreach (var column in child.DataGrid.Columns)
                    {
                        grid.Columns.Add(column);
                    }

                    grid.ItemsSource = items;
                    details.Add(grid);
                }

                this.Add(details);
            }
        }

        private void ToggleDetailsView(RecordEntry record)
        {
            record.IsExpanded = !record.IsExpanded;
            this.RefreshRows();
        }

        private DataGridCell CreateRecordCell(RecordEntry record, DataGridColumn column)
        {
            var cell = new DataGridCell { BindingContext = record.Data, Tapped = () => this.Select(record) };
            if (column.CellStyle != null)
            {
                cell.Style = column.CellStyle;
            }

            if (column is DataGridTemplateColumn template && template.CellTemplate != null)
            {
                cell.Content = (View)template.CellTemplate.CreateContent();
            }
            else
            {
                var value = column is DataGridUnboundColumn ? SfDataGridHelpers.GetUnboundCellValue(this, column, record.Data) : SfDataGridHelpers.GetCellValue(this, record.Data, column.MappingName);
                cell.Text = column.GetFormattedValue(value)?.ToString();
            }

            return cell;
        }

        private void AddSummaryRow(SummaryRecordEntry summary, List<DataGridColumn> columns, Func<DataGridCell> createCell)
        {
            if (summary.SummaryRow.ShowSummaryInRow)
            {
                var cell = createCell();
                cell.Text = SummaryCreator.GetSummaryDisplayTextForRow(summary, this.View!, null);
                this.AddRow(new DataGridRow(), new[] { cell });
                return;
            }

            this.AddRow(new DataGridRow(), columns.Select(column =>
            {
                var cell = createCell();
                cell.Text = SummaryCreator.GetSummaryDisplayText(summary, column.MappingName, this.View!);
                return cell;
            }));
        }

        private void AddTableSummaryRows(SummaryRowPosition position, List<DataGridColumn> columns)
        {
            foreach (var summary in this.View!.Records.TableSummaries.Where(summary => ((DataGridTableSummaryRow)summary.SummaryRow).Position == position))
            {
                this.AddSummaryRow(summary, columns, () => new DataGridTableSummaryCell());
            }
        }

        private void AddUnboundRows(DataGridUnboundRowPosition position, List<DataGridColumn> columns)
        {
            foreach (var unboundRow in this.UnboundRows.Where(row => row.Position == position))
            {
                var rowIndex = this.Count;
                this.AddRow(new DataGridRow { UnboundRow = unboundRow }, columns.Select(column =>
                {
                    var columnIndex = GridIndexResolver.ResolveToScrollColumnIndex(this, this.Columns.IndexOf(column));
                    var args = this.RaiseQueryUnboundRow(unboundRow, DataGridUnboundActions.QueryData, null, column, column.CellType, new RowColumnIndex(rowIndex, columnIndex));
                    return new DataGridUnboundRowCell { Text = column.GetFormattedValue(args.Value)?.ToString() };
                }));
            }
        }
    }
}
