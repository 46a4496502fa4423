namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the event data for the <see cref="SfKanban.DragLeave"/> event.
    /// </summary>
    public class KanbanDragLeaveEventArgs : KanbanDragEventArgs
    {
        internal KanbanColumn TargetColumn
        {
            set { _targetColumn = value; }
        }

        KanbanColumn _targetColumn;

        /// <summary>
        /// Set from the source column's minimum limit check when a card leaves it.
        /// </summary>
        bool _belowMinimumLimit;
    
        internal bool IsBelowMinimumLimit
        {
            set { _belowMinimumLimit = value; }
        }
    }
}
