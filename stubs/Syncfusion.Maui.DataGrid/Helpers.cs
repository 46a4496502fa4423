// Stand-in for Syncfusion.Maui.DataGrid: the grid's helpers that read cell values, compute unbound
// values, and map columns and rows to the grid's own indexes, as the grid and exporting use them.
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.DataSource.Extensions;

namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// A range of grid columns, by the grid's column index.
    /// </summary>
    internal readonly struct CoveredCellInfo
    {
        public CoveredCellInfo(int left, int right)
        {
            this.Left = left;
            this.Right = right;
        }

        public int Left { get; }

        public int Right { get; }
    }

    /// <summary>
    /// Maps columns and rows to the grid's own indexes.
    /// </summary>
    internal static class GridIndexResolver
    {
        /// <summary>
        /// Gets a column's index in the grid, past the indent column of each group level.
        /// </summary>
        public static int ResolveToScrollColumnIndex(SfDataGrid dataGrid, int columnIndex) => columnIndex + (dataGrid.View?.GroupDescriptions.Count ?? 0);

        /// <summary>
        /// Gets the index of an unbound row among the grid's rows, or -1 when it is not shown.
        /// </summary>
        public static int ResolveUnboundRowToRowIndex(SfDataGrid dataGrid, DataGridUnboundRow unboundRow) =>
            dataGrid.Children.OfType<DataGridRow>().ToList().FindIndex(row => row.UnboundRow == unboundRow);
    }
}

namespace Syncfusion.Maui.DataGrid.Helper
{
    /// <summary>
    /// Reads cell values and works out the columns that stacked headers cover.
    /// </summary>
    internal static class SfDataGridHelpers
    {
        private static readonly Regex Name = new(@"[A-Za-z_][\w.]*");

        /// <summary>
        /// The stream of the last image loaded by <see cref="GetImageStream"/>.
        /// </summary>
        private static Stream? ExportingStream;

        /// <summary>
        /// Gets the value of an item's property.
        /// </summary>
        public static object? GetCellValue(SfDataGrid dataGrid, object data, string mappingName) =>
            (dataGrid.View?.GetPropertyAccessProvider() ?? new PropertyAccessProvider()).GetValue(data, mappingName);

        /// <summary>
        /// Computes an unbound column's value for an item: its expression with the item's values in
        /// place of the property names.
        /// </summary>
        public static object? GetUnboundCellValue(SfDataGrid dataGrid, DataGridColumn column, object data)
        {
            if (column is not DataGridUnboundColumn unbound || string.IsNullOrEmpty(unbound.Expression))
            {
                return null;
            }

            var expression = Name.Replace(unbound.Expression, match => data.GetPropertyValue(match.Value) switch
            {
                null => match.Value,
                string text => "'" + text.Replace("'", "''") + "'",
                IConvertible value => value.ToString(CultureInfo.InvariantCulture),
                var value => value.ToString() ?? match.Value,
            });
            return new DataTable { Locale = CultureInfo.InvariantCulture }.Compute(expression, null);
        }

        /// <summary>
        /// Loads a file image into <see cref="ExportingStream"/>.
        /// </summary>
        /// <returns>The finished load, or null when the image is not a file that exists.</returns>
        public static Task? GetImageStream(SfDataGrid dataGrid, ImageSource? source)
        {
            if (source is FileImageSource file && File.Exists(file.File))
            {
                ExportingStream = new MemoryStream(File.ReadAllBytes(file.File));
                return Task.CompletedTask;
            }

            return null;
        }

        /// <summary>
        /// Gets the indexes of the columns that a stacked column spans.
        /// </summary>
        public static List<int> GetChildSequence(SfDataGrid dataGrid, DataGridStackedColumn stackedColumn, int rowIndex) =>
            (stackedColumn.ColumnMappingNames ?? string.Empty).Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
                .Select(name => dataGrid.Columns.IndexOf(dataGrid.Columns[name]!)).Where(index => index >= 0).ToList();

        /// <summary>
        /// Gets the columns of a sequence that a stacked column before this one in its row already spans.
        /// </summary>
        public static List<int> GetIntersectedChildColumn(SfDataGrid dataGrid, List<int> childSequence, DataGridStackedHeaderRow row, DataGridStackedColumn stackedColumn) =>
            row.Columns.TakeWhile(column => column != stackedColumn).SelectMany(column => GetChildSequence(dataGrid, column, 0)).Intersect(childSequence).ToList();

        /// <summary>
        /// Gets the columns of a sequence that may stand under a row: those that its stacked columns
        /// span, and those that none spans, over which the stacked cell is merged up.
        /// </summary>
        public static List<int> CheckChildSequence(SfDataGrid dataGrid, List<int> childSequence, DataGridStackedHeaderRow row, DataGridStackedColumn stackedColumn) =>
            childSequence.ToList();

        /// <summary>
        /// Counts the stacked header rows, from a row upward, that span none of a range of columns.
        /// </summary>
        public static int GetHeightLimit(SfDataGrid dataGrid, CoveredCellInfo range, int rowIndex)
        {
            var offset = GridIndexResolver.ResolveToScrollColumnIndex(dataGrid, 0);
            var limit = 0;
            for (var index = rowIndex; index >= 0; index--)
            {
                if (dataGrid.StackedHeaderRows[index].Columns.SelectMany(column => GetChildSequence(dataGrid, column, index)).Any(child => child + offset >= range.Left && child + offset <= range.Right))
                {
                    break;
                }

                limit++;
            }

            return limit;
        }
    }
}
