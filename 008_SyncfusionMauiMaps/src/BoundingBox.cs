namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Axis-aligned extent. Callers fill it in X,Y order, and nothing checks that each Min is no
    /// greater than its Max.
    /// </summary>
    internal sealed class BoundingBox
    {
        internal BoundingBox()
        {
        }

        /// <summary>
        /// Arguments are taken in the order minX, minY, maxX, maxY.
        /// </summary>
        internal BoundingBox(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        /// <summary>
        /// Gets or sets a value of the minimum value in X direction.
        /// </summary>
        public double MinX { get; internal set; }

        /// <summary>
        /// Gets or sets a value of the minimum value in Y direction.
        /// </summary>
        public double MinY { get; internal set; }

        /// <summary>
        /// Gets or sets a value of the maximum value in X direction.
        /// </summary>
        public double MaxX { get; internal set; }

        /// <summary>
        /// Gets or sets a value of the maximum value in Y direction.
        /// </summary>
        public double MaxY { get; internal set; }
    }
}
