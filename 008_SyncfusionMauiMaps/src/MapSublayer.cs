using System.Net.Http;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents the base class for sublayer present in maps.
    /// </summary>
    public abstract class MapSublayer : Element
    {
        #region Properties

        /// <summary>
        /// Gets or sets the maps.
        /// </summary>
        /// <value>The maps.</value>
        internal IMaps Maps { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Each sublayer draws itself onto the canvas that the owning map supplies during
        /// rendering.
        /// </summary>
        internal abstract void DrawSublayers(ICanvas canvas);

        /// <summary>
        /// Recomputes the sublayer's content when its data or the map changes, so the next draw
        /// reflects it.
        /// </summary>
        internal abstract void UpdateSublayer();
        #endregion
    }
}
