using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents a collection of <see cref="KanbanColumn"/> objects.
    /// </summary>
    public class KanbanColumnCollection : ObservableCollection<KanbanColumn>
    {
    }
}
