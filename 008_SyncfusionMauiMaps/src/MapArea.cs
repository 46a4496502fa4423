using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a map area that serves as a container for plot area.
    /// </summary>
    /// <remarks>
    /// MapArea is used to define the layout and structure of maps in a Syncfusion MAUI application.
    /// It inherits from <see cref="AreaBase"/> and provides specialized functionality for map visualization.
    /// </remarks>
    internal sealed class MapArea : AreaBase
    {
        /// <summary>
        /// Represents the plot area within a map.
        /// </summary>
        private readonly MapPlotArea mapPlotArea;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapArea"/> class.
        /// </summary>
        /// <param name="e">The maps control instance.</param>
        internal MapArea(IMaps e)
        {
            // Layout changes made while the plot area is built and added are grouped into one
            // batch, which is committed only after the child is in place.
            BatchBegin();

            mapPlotArea = new MapPlotArea(this, e);
            // Both the container and the plot area ignore safe-area insets, so the map can draw
            // edge to edge.
            IgnoreSafeArea = true;
            mapPlotArea.IgnoreSafeArea = true;
            // With every layout flag set, the bounds are proportional, so (0, 0, 1, 1) makes the
            // plot area start at the top-left corner and fill the full width and height of the
            // container.
            AbsoluteLayout.SetLayoutBounds(mapPlotArea, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mapPlotArea, AbsoluteLayoutFlags.All);
            Add(mapPlotArea);
            BatchCommit();
        }

        /// <summary>
        /// Gets the plot area of the map.
        /// </summary>
        /// <value>
        /// Returns an <see cref="IPlotArea"/> representing the map's plot area.
        /// </value>
        /// <remarks>
        /// This property provides access to the underlying plot area implementation used for rendering map data.
        /// </remarks>
        public sealed override IPlotArea PlotArea => mapPlotArea;

        /// <summary>
        /// Updates the map area by invoking the update method on the underlying plot area.
        /// </summary>
        /// <remarks>
        /// This method is called to refresh the visual representation of the map area when its content or state changes.
        /// </remarks>
        protected sealed override void UpdateAreaCore() => mapPlotArea.UpdateArea();
    }
}
