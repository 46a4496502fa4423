// Stand-in for Syncfusion.Maui.Toolbar: the data of a pointer's action on a toolbar item, which
// the toolbar hands to the item's owner.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// The data of a pointer's action on a toolbar item.
    /// </summary>
    public class ToolbarItemTouchInteractionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarItemTouchInteractionEventArgs"/> class.
        /// </summary>
        /// <param name="pointerActions">What the pointer did.</param>
        public ToolbarItemTouchInteractionEventArgs(ToolbarItemPointerActions pointerActions)
        {
            this.PointerActions = pointerActions;
        }

        /// <summary>
        /// Gets what the pointer did.
        /// </summary>
        public ToolbarItemPointerActions PointerActions { get; }
    }
}
