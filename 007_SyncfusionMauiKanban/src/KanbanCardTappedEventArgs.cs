namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the event data for the <see cref="SfKanban.CardTapped"/> event. 
    /// </summary>
    public class KanbanCardTappedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Gets the column of the tapped card.
        /// </summary>
        public KanbanColumn Column
        {
            get { return _column; }
            internal set { _column = value; }
        }

        /// <summary>
        /// Gets the index of the tapped card in its column.
        /// </summary>
        public int Index
        {
            get { return _index; }
            internal set { _index = value; }
        }

        /// <summary>
        /// Gets the data of the tapped card.
        /// </summary>
        public object Data
        {
            get { return _data; }
            internal set { _data = value; }
        }

        KanbanColumn _column;

        int _index;

        object _data;
    }
}
