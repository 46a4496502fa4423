// Stand-in for Syncfusion.Maui.Charts: how a numerical axis pads its range beyond the data.
namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// How a numerical axis pads its range beyond the data.
    /// </summary>
    public enum NumericalPadding
    {
        /// <summary>As the axis chooses.</summary>
        Auto,

        /// <summary>Not at all: the range is the data's.</summary>
        None,
    }
}
