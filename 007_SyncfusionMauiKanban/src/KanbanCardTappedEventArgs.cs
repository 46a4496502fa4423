namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the event data for the <see cref="SfKanban.CardTapped"/> event. 
    /// </summary>
    public class KanbanCardTappedEventArgs : System.EventArgs
    {
        /// <summary>
        /// All members are internal write-only, so this type carries the tapped column, index and
        /// data without a public reader.
        /// </summary>
        internal KanbanColumn Column
        {
            set { _column = value; }
        }

        internal int Index
        {
            set { _index = value; }
        }

        internal object Data
        {
            set { _data = value; }
        }

        KanbanColumn _column;

        int _index;

        object _data;
    }
}
