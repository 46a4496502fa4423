// Stand-in for Syncfusion.Maui.Inputs: which of a numeric entry's up and down buttons comes first.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Which of a numeric entry's up and down buttons comes first.
    /// </summary>
    public enum NumericEntryUpDownOrder
    {
        /// <summary>The up button, then the down button.</summary>
        UpThenDown,

        /// <summary>The down button, then the up button.</summary>
        DownThenUp,
    }
}
