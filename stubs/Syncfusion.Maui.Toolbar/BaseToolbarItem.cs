// Stand-in for Syncfusion.Maui.Toolbar: the base of a toolbar's items.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// An item of a toolbar.
    /// </summary>
    public abstract class BaseToolbarItem : Element
    {
    }
}
