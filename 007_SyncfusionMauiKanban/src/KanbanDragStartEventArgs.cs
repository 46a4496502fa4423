namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the event data for the <see cref="SfKanban.DragStarted"/> event.
    /// </summary>
    public class KanbanDragStartEventArgs : KanbanDragEventArgs
    {
        #region Properties

        bool _cancel;

        /// <summary>
        /// Gets the a value that determines whether the event is canceled or not.
        /// </summary>
        /// <value>Default value of this property is false.</value>
        public bool Cancel => _cancel;

        /// <summary>
        /// Stored only through the internal KeepItem setter; public code cannot read or change it.
        /// </summary>
        bool _keepItem;

        internal bool KeepItem
        {
            set { _keepItem = value; }
        }
        #endregion
    }
}
