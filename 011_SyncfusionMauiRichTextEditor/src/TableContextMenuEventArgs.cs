using System;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Represents the event data when the context menu appears after selecting table rows or columns using selection drag.
    /// </summary>
    internal class TableContextMenuEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the horizontal (X) coordinate of the top-left position of the selected row or column.
        /// </summary>
        public double X { get; }

        /// <summary>
        /// Gets the vertical (Y) coordinate of the top-left position of the selected row or column.
        /// </summary>
        public double Y { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableContextMenuEventArgs"/> class.
        /// </summary>
        public TableContextMenuEventArgs(double x, double y)
        {
            // Coordinates are stored unchanged; the unit and origin are those of the sender that
            // raises the event.
            X = x;
            Y = y;
        }
    }
}
