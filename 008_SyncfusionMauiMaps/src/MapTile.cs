using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a class to hold the image data.
    /// </summary> 
    internal sealed class MapTile : BindableObject
    {
        /// <summary>
        /// Gets or sets the <see cref="ImageViewExt" /> of the <see cref="MapTile" />.
        /// </summary>
        internal ImageViewExt? ImageView { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="MapTileCoordinates" /> of the <see cref="MapTile" />.
        /// </summary>
        internal MapTileCoordinates? TileCoordinates { get; set; }

        /// <summary>
        /// Gets or sets the dimensions for the <see cref="MapTile" />.
        /// </summary>
        internal RectF TileBounds { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="MapTile" /> is added.
        /// </summary>
        internal bool IsAdded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="MapTile" /> is downloaded.
        /// </summary>
        internal bool IsDownloaded { get; set; }
    }
}
