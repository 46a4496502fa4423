// Stand-in for Syncfusion.Maui.Toolbar: where an item's text goes beside its icon.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// Where an item's text goes beside its icon.
    /// </summary>
    public enum ToolbarItemTextPosition
    {
        /// <summary>Right of the icon.</summary>
        Right,

        /// <summary>Below the icon.</summary>
        Bottom,
    }
}
