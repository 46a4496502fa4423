// Stand-in for Syncfusion.Maui.DataGrid: rows that hold no item; the grid asks its
// QueryUnboundRow handlers for their cells' values.
using Syncfusion.Maui.GridCommon.ScrollAxis;

namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// Where an unbound row stands.
    /// </summary>
    public enum DataGridUnboundRowPosition
    {
        /// <summary>Right below the header.</summary>
        FixedTop,

        /// <summary>Above the records, below the top table summaries.</summary>
        Top,

        /// <summary>Below the records, above the bottom table summaries.</summary>
        Bottom,

        /// <summary>At the very bottom.</summary>
        FixedBottom,
    }

    /// <summary>
    /// What the grid asks of a QueryUnboundRow handler.
    /// </summary>
    public enum DataGridUnboundActions
    {
        /// <summary>The value of a cell.</summary>
        QueryData,
    }

    /// <summary>
    /// A row that holds no item.
    /// </summary>
    public class DataGridUnboundRow : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Position"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(DataGridUnboundRowPosition), typeof(DataGridUnboundRow), DataGridUnboundRowPosition.Top);

        /// <summary>
        /// Gets or sets where the row stands.
        /// </summary>
        public DataGridUnboundRowPosition Position
        {
            get => (DataGridUnboundRowPosition)this.GetValue(PositionProperty);
            set => this.SetValue(PositionProperty, value);
        }
    }

    /// <summary>
    /// Asks for the value of an unbound row's cell.
    /// </summary>
    public class DataGridUnboundRowEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridUnboundRowEventArgs"/> class.
        /// </summary>
        /// <param name="gridUnboundRow">The row.</param>
        /// <param name="action">What is asked.</param>
        /// <param name="value">The value so far.</param>
        /// <param name="column">The cell's column.</param>
        /// <param name="cellType">The kind of the column's cells.</param>
        /// <param name="rowColumnIndex">The cell's row and column index in the grid.</param>
        public DataGridUnboundRowEventArgs(DataGridUnboundRow gridUnboundRow, DataGridUnboundActions action, object? value, DataGridColumn column, string cellType, RowColumnIndex rowColumnIndex)
        {
            this.GridUnboundRow = gridUnboundRow;
            this.UnboundAction = action;
            this.Value = value;
            this.Column = column;
            this.CellType = cellType;
            this.RowColumnIndex = rowColumnIndex;
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        public DataGridUnboundRow GridUnboundRow { get; }

        /// <summary>
        /// Gets what is asked.
        /// </summary>
        public DataGridUnboundActions UnboundAction { get; }

        /// <summary>
        /// Gets or sets the cell's value.
        /// </summary>
        public object? Value { get; set; }

        /// <summary>
        /// Gets the cell's column.
        /// </summary>
        public DataGridColumn Column { get; }

        /// <summary>
        /// Gets the kind of the column's cells.
        /// </summary>
        public string CellType { get; }

        /// <summary>
        /// Gets the cell's row and column index in the grid.
        /// </summary>
        public RowColumnIndex RowColumnIndex { get; }
    }
}
