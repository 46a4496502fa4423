using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represent the kanban records.
    /// </summary>
    internal abstract class KanbanRecord : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when the kanban record is changed.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the key for the records.
        /// </summary>
        public object? Key { get; set; }

        /// <summary>
        /// To raised when the property value is changed.
        /// </summary>
        /// <param name="propertyName">Here, it holds the property name.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // The event is raised synchronously on the calling thread; nothing happens when no
            // handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Represent the swimlane record.
    /// </summary>
    [DefaultMember("Item")]
    internal class SwimlaneRecord : KanbanRecord
    {
        /// <summary>
        /// Gets or sets column records corresponding to the current swimlane
        /// </summary>
        public ObservableCollection<ColumnRecord> ColumnRecords { get; set; } = new ObservableCollection<ColumnRecord>();
    }

    /// <summary>
    /// Represent the column record.
    /// </summary>
    internal class ColumnRecord : KanbanRecord
    {
        /// <summary>
        /// This starts non-null, so cards can be added without a setter call. Unlike
        /// SwimlaneRecord.ColumnRecords, replacing this collection raises PropertyChanged.
        /// </summary>
        private ObservableCollection<object> cardCollection = new ObservableCollection<object>();

        /// <summary>
        /// Get or set the card collection for the kanban.
        /// </summary>
        public ObservableCollection<object> CardCollection
        {
            get
            {
                return cardCollection;
            }

            set
            {
                cardCollection = value;
                // This is raised on every assignment, including the same or a null collection,
                // since there is no equality check.
                OnPropertyChanged("CardCollection");
            }
        }
    }

    /// <summary>
    /// Represents the records in the kanban.
    /// </summary>
    [DefaultMember("Item")]
    internal class KanbanRecords : ObservableCollection<SwimlaneRecord>
    {
    }
}
