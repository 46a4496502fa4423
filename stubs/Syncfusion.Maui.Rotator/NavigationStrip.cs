// Stand-in for Syncfusion.Maui.Rotator: how a rotator's navigation strip shows and where it goes.
namespace Syncfusion.Maui.Core.Rotator
{
    /// <summary>
    /// What a rotator's navigation strip shows.
    /// </summary>
    public enum NavigationStripMode
    {
        /// <summary>A thumbnail of each item.</summary>
        Thumbnail,

        /// <summary>A dot for each item.</summary>
        Dots,
    }

    /// <summary>
    /// Where a rotator's navigation strip goes.
    /// </summary>
    public enum NavigationStripPosition
    {
        /// <summary>Below the items.</summary>
        Bottom,

        /// <summary>Above the items.</summary>
        Top,

        /// <summary>Left of the items.</summary>
        Left,

        /// <summary>Right of the items.</summary>
        Right,
    }

    /// <summary>
    /// Where a rotator's dots go.
    /// </summary>
    public enum DotsPlacement
    {
        /// <summary>No dots are shown.</summary>
        None,

        /// <summary>Over the items.</summary>
        Default,

        /// <summary>Outside the items.</summary>
        Outside,
    }
}
