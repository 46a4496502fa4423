using System;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Represents the event data when the table is changed.
    /// </summary>
    public class TableChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the action performed on the table.
        /// </summary>
        public TableChangedAction Action { get; internal set; }

        /// <summary>
        /// Gets the updated row count of the table.
        /// </summary>
        public int RowCount { get; internal set; }

        /// <summary>
        /// Gets the updated column count of the table.
        /// </summary>
        public int ColumnCount { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableChangedEventArgs"/> class.
        /// </summary>
        /// <param name="action">The action performed on the table.</param>
        /// <param name="rowCount">The current row count.</param>
        /// <param name="columnCount">The current column count.</param>
        public TableChangedEventArgs(TableChangedAction action, int rowCount = 0, int columnCount = 0)
        {
            // Row and column counts default to zero when the action does not report table size.
            Action = action;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }
    }
}
