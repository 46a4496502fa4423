// Stand-in for Syncfusion.Maui.GridCommon: a cell's place in a grid, by row and column index.
namespace Syncfusion.Maui.GridCommon.ScrollAxis
{
    /// <summary>
    /// A cell's row and column index in a grid.
    /// </summary>
    public readonly struct RowColumnIndex
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RowColumnIndex"/> struct.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        /// <param name="columnIndex">The column index.</param>
        public RowColumnIndex(int rowIndex, int columnIndex)
        {
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
        }

        /// <summary>
        /// Gets the row index.
        /// </summary>
        public int RowIndex { get; }

        /// <summary>
        /// Gets the column index.
        /// </summary>
        public int ColumnIndex { get; }
    }
}
