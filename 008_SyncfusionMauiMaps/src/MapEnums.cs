namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Specifies how many shapes can be selected.
    /// </summary>
    public enum MapSelectionMode
    {
        /// <summary>One shape at a time.</summary>
        Single,

        /// <summary>Each tap selects or deselects a shape.</summary>
        Multiple,
    }

    /// <summary>
    /// Specifies how the shape points are placed on the map.
    /// </summary>
    public enum MapGeometryType
    {
        /// <summary>The points are latitudes and longitudes, placed by the Mercator projection.</summary>
        GeographicPoints,

        /// <summary>The points are plain cartesian points.</summary>
        Points,
    }

    /// <summary>
    /// Specifies the shape of a marker's icon.
    /// </summary>
    public enum MapIconType
    {
        /// <summary>A circle.</summary>
        Circle,

        /// <summary>A square.</summary>
        Square,

        /// <summary>A diamond.</summary>
        Diamond,

        /// <summary>A triangle.</summary>
        Triangle,
    }

    /// <summary>
    /// Specifies how a marker is aligned to its position.
    /// </summary>
    public enum MapAlignment
    {
        /// <summary>Before the position.</summary>
        Start,

        /// <summary>Centered on the position.</summary>
        Center,

        /// <summary>After the position.</summary>
        End,
    }

    /// <summary>
    /// Specifies which color mappings the legend lists.
    /// </summary>
    public enum LegendSourceType
    {
        /// <summary>The shapes' color mappings.</summary>
        Shape,

        /// <summary>The bubbles' color mappings.</summary>
        Bubble,
    }

    /// <summary>
    /// Specifies how a data label that does not fit its shape is shown.
    /// </summary>
    public enum MapLabelOverflowMode
    {
        /// <summary>The label is shown whole.</summary>
        Visible,

        /// <summary>The label is cut to the shape's width.</summary>
        Trim,

        /// <summary>The label is hidden.</summary>
        Hide,
    }

    /// <summary>
    /// The kinds of shape records in a shape file.
    /// </summary>
    internal enum MapShapeType
    {
        NullShape,
        Point,
        PolyLine,
        Polygon,
        Multipoint,
        Multipatch,
    }

    /// <summary>
    /// The map element under the pointer.
    /// </summary>
    internal enum ActiveElement
    {
        None,
        Shape,
        Bubble,
        Marker,
    }
}
