// Stand-in for Syncfusion.Drawing: the colour, point and rectangle values that the document
// stand-ins take.
namespace Syncfusion.Drawing
{
    /// <summary>
    /// A colour by its alpha, red, green and blue parts.
    /// </summary>
    public readonly struct Color
    {
        private Color(byte a, byte r, byte g, byte b)
        {
            this.A = a;
            this.R = r;
            this.G = g;
            this.B = b;
        }

        /// <summary>Gets the transparent colour.</summary>
        public static Color Transparent => FromArgb(0, 255, 255, 255);

        /// <summary>Gets grey.</summary>
        public static Color Gray => FromArgb(255, 128, 128, 128);

        /// <summary>Gets the alpha part.</summary>
        public byte A { get; }

        /// <summary>Gets the red part.</summary>
        public byte R { get; }

        /// <summary>Gets the green part.</summary>
        public byte G { get; }

        /// <summary>Gets the blue part.</summary>
        public byte B { get; }

        /// <summary>
        /// Makes a colour from its parts.
        /// </summary>
        /// <param name="a">The alpha part.</param>
        /// <param name="r">The red part.</param>
        /// <param name="g">The green part.</param>
        /// <param name="b">The blue part.</param>
        /// <returns>The colour.</returns>
        public static Color FromArgb(int a, int r, int g, int b) => new((byte)a, (byte)r, (byte)g, (byte)b);
    }

    /// <summary>
    /// A point, in points.
    /// </summary>
    public readonly struct PointF
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PointF"/> struct.
        /// </summary>
        /// <param name="x">The distance from the left.</param>
        /// <param name="y">The distance from the top.</param>
        public PointF(float x, float y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>Gets the distance from the left.</summary>
        public float X { get; }

        /// <summary>Gets the distance from the top.</summary>
        public float Y { get; }
    }

    /// <summary>
    /// A rectangle, in points.
    /// </summary>
    public readonly struct RectangleF
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleF"/> struct.
        /// </summary>
        /// <param name="x">The left edge.</param>
        /// <param name="y">The top edge.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public RectangleF(float x, float y, float width, float height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>Gets the left edge.</summary>
        public float X { get; }

        /// <summary>Gets the top edge.</summary>
        public float Y { get; }

        /// <summary>Gets the width.</summary>
        public float Width { get; }

        /// <summary>Gets the height.</summary>
        public float Height { get; }
    }
}
