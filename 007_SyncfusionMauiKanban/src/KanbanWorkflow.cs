namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// A workflow of the board, kept in <see cref="SfKanban.Workflows"/>.
    /// </summary>
    public class KanbanWorkflow
    {
    }
}
