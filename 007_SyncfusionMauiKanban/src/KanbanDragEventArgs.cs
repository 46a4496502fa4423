namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the event data for the <see langword="drag"/> events.
    /// </summary>
    /// <seealso cref="SfKanban.DragStarted"/>
    /// <seealso cref="SfKanban.DragEnter"/>
    /// <seealso cref="SfKanban.DragOver"/>
    /// <seealso cref="SfKanban.DragLeave"/>
    /// <seealso cref="SfKanban.DragEnded"/>
    public abstract class KanbanDragEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KanbanDragEventArgs"/> class.
        /// </summary>
        public KanbanDragEventArgs()
        {
        }

        /// <summary>
        /// Gets the source column of the <see cref="KanbanColumn"/>.
        /// </summary>
        public KanbanColumn SourceColumn { get; internal set; }

        /// <summary>
        /// Write-only; shared by all drag event types, so every drag event records the card's
        /// original index.
        /// </summary>
        internal int SourceIndex { 
            set { _sourceIndex = value; } 
        }

        /// <summary>
        /// Backing store for SourceIndex, not exposed publicly.
        /// </summary>
        int _sourceIndex;

        /// <summary>
        /// Gets the data context.
        /// </summary>
        public object Data { get; internal set; }
    }
}
