// Stand-in for Syncfusion.Maui.Gauges: the choices that the gauges' settings take.
namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// How a length of a gauge element is given.
    /// </summary>
    public enum SizeUnit
    {
        /// <summary>In device-independent pixels.</summary>
        Pixel,

        /// <summary>As a share of the gauge's radius, from 0 to 1.</summary>
        Factor,
    }

    /// <summary>
    /// Where an element stands relative to the axis line.
    /// </summary>
    public enum GaugeElementPosition
    {
        /// <summary>On the inner side of the line.</summary>
        Inside,

        /// <summary>On the outer side of the line.</summary>
        Outside,

        /// <summary>Across the line.</summary>
        Cross,
    }

    /// <summary>
    /// Where the labels stand relative to the axis line.
    /// </summary>
    public enum GaugeLabelsPosition
    {
        /// <summary>On the inner side of the line.</summary>
        Inside,

        /// <summary>On the outer side of the line.</summary>
        Outside,
    }

    /// <summary>
    /// How a marker pointer is aligned on its value.
    /// </summary>
    public enum GaugeAlignment
    {
        /// <summary>It starts at the value.</summary>
        Start,

        /// <summary>It is centred on the value.</summary>
        Center,

        /// <summary>It ends at the value.</summary>
        End,
    }

    /// <summary>
    /// The shape of a linear shape pointer.
    /// </summary>
    public enum ShapeType
    {
        /// <summary>A triangle pointing at the axis.</summary>
        InvertedTriangle,

        /// <summary>A circle.</summary>
        Circle,

        /// <summary>A diamond.</summary>
        Diamond,

        /// <summary>A rectangle.</summary>
        Rectangle,
    }

    /// <summary>
    /// The ends of a linear gauge's axis line.
    /// </summary>
    public enum CornerStyle
    {
        /// <summary>Both ends are flat.</summary>
        BothFlat,

        /// <summary>Both ends are rounded.</summary>
        BothCurve,
    }

    /// <summary>
    /// The direction of a linear gauge's axis.
    /// </summary>
    public enum GaugeOrientation
    {
        /// <summary>From left to right.</summary>
        Horizontal,

        /// <summary>From bottom to top.</summary>
        Vertical,
    }
}
