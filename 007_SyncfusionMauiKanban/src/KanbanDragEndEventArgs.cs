namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the event data for the <see cref="SfKanban.DragEnded"/> event.        
    /// </summary>
    public class KanbanDragEndEventArgs : KanbanDragEventArgs
    {
        /// <summary>
        /// Write-only from inside the assembly; the value is stored but not exposed through this
        /// type.
        /// </summary>
        internal int TargetIndex 
        { 
            set { _targetIndex = value; }
        }

        /// <summary>
        /// Backing store for TargetIndex; no public getter reads it.
        /// </summary>
        int _targetIndex;
        /// <summary>
        /// Gets the target column of the <see cref="KanbanColumn"/>.
        /// </summary>
        public KanbanColumn TargetColumn { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether the operation needs to be canceled. If yes, need to set the value as true.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets the target category of the <see cref="KanbanColumn"/>.
        /// </summary>
        public object TargetCategory { get; internal set; }
    }
}
