// Stand-in for Syncfusion.Maui.Inputs: on which side of a numeric entry its up and down buttons sit.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// On which side of a numeric entry its up and down buttons sit.
    /// </summary>
    public enum NumericEntryUpDownButtonAlignment
    {
        /// <summary>Both at the right.</summary>
        Right,

        /// <summary>Both at the left.</summary>
        Left,

        /// <summary>One at each side.</summary>
        Both,
    }
}
