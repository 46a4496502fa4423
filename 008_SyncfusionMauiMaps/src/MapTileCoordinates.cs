namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a class that holds the zoom position for <see cref="MapTile"/>.
    /// </summary>
    internal sealed class MapTileCoordinates
    {
        /// <summary>
        /// Gets or sets the X position for <see cref="MapTile"/>.
        /// </summary>
        internal int XPosition { get; set; }

        /// <summary>
        /// Gets or sets the Y position for <see cref="MapTile"/>.
        /// </summary>
        internal int YPosition { get; set; }

        /// <summary>
        /// Gets or sets the Z position for <see cref="MapTile"/>.
        /// </summary>
        internal int ZPosition { get; set; }

        /// <summary>
        /// Initialize the position for tile.
        /// </summary>
        /// <param name="xPosition">represent the x position.</param>
        /// <param name="yPosition">represent the y position.</param>
        /// <param name="zoomPosition"> represent the zoom level position.</param>
        public MapTileCoordinates(int xPosition, int yPosition, int zoomPosition)
        {
            // The third argument is the zoom level, kept as ZPosition; together with X and Y it
            // names one tile at that level.
            this.XPosition = xPosition;
            this.YPosition = yPosition;
            this.ZPosition = zoomPosition;
        }
    }
}
