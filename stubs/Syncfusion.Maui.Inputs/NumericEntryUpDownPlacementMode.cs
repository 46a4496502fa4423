// Stand-in for Syncfusion.Maui.Inputs: where a numeric entry's up and down buttons are placed.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Where a numeric entry's up and down buttons are placed.
    /// </summary>
    public enum NumericEntryUpDownPlacementMode
    {
        /// <summary>Beside the text.</summary>
        Inline,

        /// <summary>Stacked at the side.</summary>
        InlineVertical,
    }
}
