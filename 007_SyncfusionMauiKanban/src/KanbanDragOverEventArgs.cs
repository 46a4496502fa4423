namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the event data for the <see cref="SfKanban.DragOver"/> event.
    /// </summary>
    public class KanbanDragOverEventArgs : KanbanDragEventArgs
    {
        #region Properties

        /// <summary>
        /// Internal setters record the column and index under the pointer; handlers see only
        /// Cancel.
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

        /// <summary>
        /// Never assigned here, so Cancel reads false unless set by code elsewhere in the class.
        /// </summary>
        bool _cancel;

        /// <summary>
        /// Gets a value that determines whether the event is canceled or not.
        /// </summary>
        /// <value>Default value of this property is false.</value>
        public bool Cancel => _cancel;

        #endregion        
    }
}
