// Stand-in for Syncfusion.Maui.Popup: how a popup sizes itself to its content.
namespace Syncfusion.Maui.Popup
{
    /// <summary>
    /// How a popup sizes itself to its content.
    /// </summary>
    public enum PopupAutoSizeMode
    {
        /// <summary>The popup keeps its requested size.</summary>
        None,

        /// <summary>The popup fits its content's width and height.</summary>
        Both,
    }
}
