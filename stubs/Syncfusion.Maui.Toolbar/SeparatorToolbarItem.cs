// Stand-in for Syncfusion.Maui.Toolbar: a line between toolbar items, which can't be tapped.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// A line between toolbar items.
    /// </summary>
    public class SeparatorToolbarItem : BaseToolbarItem
    {
    }
}
