/*
 * Declares an internal type, internal by default, that supports property-change notification
 * through INotifyPropertyChanged.
 */
using Microsoft.Maui.Controls;
using System.ComponentModel;

namespace Syncfusion.Maui.Kanban
{
    class KanbanColorMapping: INotifyPropertyChanged
    {   
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
