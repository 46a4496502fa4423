// Stand-in for Syncfusion.Maui.Toolbar: how a toolbar's items are selected by taps.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// How a toolbar's items are selected by taps.
    /// </summary>
    public enum ToolbarSelectionMode
    {
        /// <summary>A tap selects the item in place of the one selected; a tap on the selected item keeps it.</summary>
        Single,

        /// <summary>As <see cref="Single"/>, but a tap on the selected item deselects it.</summary>
        SingleDeselect,

        /// <summary>A tap selects or deselects the item, whatever else is selected.</summary>
        Multiple,
    }
}
