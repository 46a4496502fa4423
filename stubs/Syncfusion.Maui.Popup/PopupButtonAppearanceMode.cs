// Stand-in for Syncfusion.Maui.Popup: how many buttons a popup's footer shows.
namespace Syncfusion.Maui.Popup
{
    /// <summary>
    /// How many buttons a popup's footer shows.
    /// </summary>
    public enum PopupButtonAppearanceMode
    {
        /// <summary>An accept button.</summary>
        OneButton,

        /// <summary>An accept and a decline button.</summary>
        TwoButton,
    }
}
