// Stand-in for Syncfusion.Maui.Inputs: whether a drop-down selects one item or several.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Whether a drop-down selects one item or several.
    /// </summary>
    public enum DropDownSelectionMode
    {
        /// <summary>One item.</summary>
        Single,

        /// <summary>Several items.</summary>
        Multiple,
    }
}
