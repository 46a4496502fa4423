/*
 * Resource dictionary whose constructor loads its paired XAML markup.
 */
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Kanban;

public partial class SfKanbanStyles : ResourceDictionary
{
    public SfKanbanStyles()
    {
        InitializeComponent();
    }
}
