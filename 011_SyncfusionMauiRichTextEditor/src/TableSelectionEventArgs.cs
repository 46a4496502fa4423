using System;

namespace Syncfusion.Maui.RichTextEditor;
/// <summary>
/// Represents the event data when the user drags to select rows or columns in a table.
/// </summary>
internal class TableSelectionEventArgs : EventArgs
{
    /// <summary>
    /// Gets the number of rows selected by drag (0 if no row selection).
    /// </summary>
    public int Rows { get; }

    /// <summary>
    /// Gets the number of columns selected by drag (0 if no column selection).
    /// </summary>
    public int Columns { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="TableSelectionEventArgs"/> class.
    /// </summary>
    public TableSelectionEventArgs(int rows, int columns)
    {
        // Zero in either count means no drag selection along that axis.
        Rows = rows;
        Columns = columns;
    }
}
