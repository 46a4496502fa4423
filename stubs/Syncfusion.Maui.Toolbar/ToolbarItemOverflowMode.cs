// Stand-in for Syncfusion.Maui.Toolbar: how a toolbar shows items that do not fit.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// How a toolbar shows items that do not fit.
    /// </summary>
    public enum ToolbarItemOverflowMode
    {
        /// <summary>The items scroll.</summary>
        Scroll,

        /// <summary>Buttons at the ends move through the items.</summary>
        NavigationButtons,
    }
}
