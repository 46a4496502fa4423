namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the event data for the <see cref="SfKanban.DragEnter"/> event.
    /// </summary>
    public class KanbanDragEnterEventArgs : KanbanDragEventArgs
    {
        #region Properties

        /// <summary>
        /// Internal write-only members record where the card would land; only Cancel is exposed to
        /// handlers.
        /// </summary>
        internal KanbanColumn TargetColumn
        {
            set { _targetColumn = value; }
        }

        internal int TargetIndex
        {
            set { _targetIndex = value; }
        }

        KanbanColumn _targetColumn;

        int _targetIndex;

        bool _cancel;

        /// <summary>
        /// Set from the column's maximum limit check; not readable by public code.
        /// </summary>
        bool _aboveMaximumLimit;

        /// <summary>
        /// Gets a value that determines whether the event is canceled or not.
        /// </summary>
        /// <value>Default value of this property is false.</value>
        public bool Cancel => _cancel;

        internal bool IsAboveMaximumLimit
        {
            set { _aboveMaximumLimit = value; }
        }
        #endregion
    }
}
