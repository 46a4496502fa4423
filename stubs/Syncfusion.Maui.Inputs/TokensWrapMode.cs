// Stand-in for Syncfusion.Maui.Inputs: whether an entry's tokens wrap onto more lines.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Whether an entry's tokens wrap onto more lines.
    /// </summary>
    public enum TokensWrapMode
    {
        /// <summary>The tokens stay on one line.</summary>
        None,

        /// <summary>The tokens wrap.</summary>
        Wrap,
    }
}
