// Stand-in for Syncfusion.Maui.Popup: the side of a view that a popup is shown on.
namespace Syncfusion.Maui.Popup
{
    /// <summary>
    /// The side of a view that a popup is shown on.
    /// </summary>
    public enum PopupRelativePosition
    {
        /// <summary>Above the view.</summary>
        AlignTop,

        /// <summary>Below the view.</summary>
        AlignBottom,
    }
}
