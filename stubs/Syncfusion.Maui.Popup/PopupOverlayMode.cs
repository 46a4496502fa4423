// Stand-in for Syncfusion.Maui.Popup: how the page behind an open popup is shown.
namespace Syncfusion.Maui.Popup
{
    /// <summary>
    /// How the page behind an open popup is shown.
    /// </summary>
    public enum PopupOverlayMode
    {
        /// <summary>Dimmed by a see-through overlay.</summary>
        Transparent,

        /// <summary>Blurred.</summary>
        Blur,
    }
}
