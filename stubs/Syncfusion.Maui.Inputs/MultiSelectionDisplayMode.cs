// Stand-in for Syncfusion.Maui.Inputs: how a drop-down shows several selected items.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// How a drop-down shows several selected items.
    /// </summary>
    public enum MultiSelectionDisplayMode
    {
        /// <summary>As text joined by a delimiter.</summary>
        Delimiter,

        /// <summary>As tokens.</summary>
        Token,
    }
}
