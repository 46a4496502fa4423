// Stand-in for Syncfusion.Maui.Toolbar: the item that a tap on a toolbar reached.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// Data of a tap on a toolbar item.
    /// </summary>
    public class ToolbarTappedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarTappedEventArgs"/> class.
        /// </summary>
        /// <param name="newToolbarItem">The item tapped.</param>
        public ToolbarTappedEventArgs(SfToolbarItem newToolbarItem)
        {
            this.NewToolbarItem = newToolbarItem;
        }

        /// <summary>Gets the item tapped.</summary>
        public SfToolbarItem NewToolbarItem { get; }
    }
}
