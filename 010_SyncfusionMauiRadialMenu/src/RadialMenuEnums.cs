namespace Syncfusion.Maui.RadialMenu
{
    /// <summary>
    /// How the rim of the <see cref="SfRadialMenu"/> is divided into segments.
    /// </summary>
    public enum LayoutType
    {
        /// <summary>
        /// One segment for each item of the level shown.
        /// </summary>
        Default,

        /// <summary>
        /// <see cref="SfRadialMenu.VisibleSegmentsCount"/> segments; items past that count are not
        /// shown.
        /// </summary>
        Custom,
    }

    /// <summary>
    /// Where the center button of the <see cref="SfRadialMenu"/> is placed.
    /// </summary>
    internal enum CenterButtonPlacement
    {
        /// <summary>
        /// In the middle of the menu, or at <see cref="SfRadialMenu.Point"/>.
        /// </summary>
        Center,

        /// <summary>
        /// At <see cref="SfRadialMenu.Point"/>.
        /// </summary>
        BottomLeft,
    }
}
