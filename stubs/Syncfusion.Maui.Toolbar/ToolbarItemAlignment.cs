// Stand-in for Syncfusion.Maui.Toolbar: which end of the toolbar an item keeps to.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// Which end of the toolbar an item keeps to.
    /// </summary>
    public enum ToolbarItemAlignment
    {
        /// <summary>The start.</summary>
        Start,

        /// <summary>The end.</summary>
        End,
    }
}
