// Stand-in for Syncfusion.Maui.Toolbar: what a pointer did on a toolbar item.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// What a pointer did on a toolbar item.
    /// </summary>
    public enum ToolbarItemPointerActions
    {
        /// <summary>The pointer went down on the item.</summary>
        Pressed,

        /// <summary>The pointer moved over the item.</summary>
        Moved,

        /// <summary>The pointer went up.</summary>
        Released,
    }
}
