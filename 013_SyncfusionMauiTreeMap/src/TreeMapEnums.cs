namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Specifies how the tree map arranges its items.
    /// </summary>
    public enum LayoutType
    {
        /// <summary>
        /// Items are arranged in rows and columns that keep each item as close to a square as possible.
        /// </summary>
        Squarified,

        /// <summary>
        /// Items are sliced along the longer side of their area.
        /// </summary>
        SliceAndDiceAuto,

        /// <summary>
        /// Items are sliced side by side, from left to right.
        /// </summary>
        SliceAndDiceHorizontal,

        /// <summary>
        /// Items are sliced one above another, from top to bottom.
        /// </summary>
        SliceAndDiceVertical,
    }

    /// <summary>
    /// Specifies how many items a tap can select.
    /// </summary>
    public enum SelectionMode
    {
        /// <summary>
        /// No item is selected.
        /// </summary>
        None,

        /// <summary>
        /// One item at a time is selected.
        /// </summary>
        Single,

        /// <summary>
        /// Each tap selects or deselects an item.
        /// </summary>
        Multiple,
    }

    /// <summary>
    /// Specifies where the legend is placed around the tree map.
    /// </summary>
    public enum LegendPlacement
    {
        /// <summary>
        /// The legend is placed above the tree map.
        /// </summary>
        Auto,

        /// <summary>
        /// The legend is placed above the tree map.
        /// </summary>
        Top,

        /// <summary>
        /// The legend is placed below the tree map.
        /// </summary>
        Bottom,

        /// <summary>
        /// The legend is placed left of the tree map.
        /// </summary>
        Left,

        /// <summary>
        /// The legend is placed right of the tree map.
        /// </summary>
        Right,
    }

    /// <summary>
    /// Specifies the shape of the legend's icons.
    /// </summary>
    public enum LegendIconType
    {
        /// <summary>A rectangle.</summary>
        Rectangle,

        /// <summary>A horizontal line.</summary>
        HorizontalLine,

        /// <summary>A circle.</summary>
        Circle,

        /// <summary>A diamond.</summary>
        Diamond,

        /// <summary>A pentagon.</summary>
        Pentagon,

        /// <summary>A triangle.</summary>
        Triangle,

        /// <summary>An inverted triangle.</summary>
        InvertedTriangle,

        /// <summary>A cross.</summary>
        Cross,

        /// <summary>A plus.</summary>
        Plus,

        /// <summary>A hexagon.</summary>
        Hexagon,

        /// <summary>A vertical line.</summary>
        VerticalLine,
    }

    /// <summary>
    /// Specifies how an item's label is shown when it does not fit the item.
    /// </summary>
    public enum TextFormatOption
    {
        /// <summary>
        /// The label is cut off at the item's edge.
        /// </summary>
        Trim,

        /// <summary>
        /// The label wraps onto further lines.
        /// </summary>
        Wrap,

        /// <summary>
        /// The label is hidden.
        /// </summary>
        Hide,
    }
}
