/*
 * Draws the extras of shape sublayers in two separate views: one paints each shape sublayer's
 * bubbles and the other its labels, both in collection order. Sublayers of any other kind are
 * skipped by both.
 */
namespace Syncfusion.Maui.Maps
{
    using System.Collections.ObjectModel;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Graphics.Internals;

    internal sealed class SublayerBubbleRenderer : SfDrawableView
    {
        private readonly MapLayer mapLayer;

        internal SublayerBubbleRenderer(MapLayer mapLayer)
        {
            this.mapLayer = mapLayer;
        }
        protected sealed override void OnDraw(Microsoft.Maui.Graphics.ICanvas canvas, RectF rect)
        {
            // The layer is set once in the constructor; the null check leaves the canvas blank if
            // the view was built without one.
            if (this.mapLayer != null)
            {
                DrawShapeSublayersBubbles(this.mapLayer.Sublayers, canvas);
            }
        }

        /// <summary>
        /// Only shape sublayers have bubbles to draw; the pattern match both filters and casts.
        /// </summary>
        private void DrawShapeSublayersBubbles(ObservableCollection<MapSublayer> sublayers, Microsoft.Maui.Graphics.ICanvas canvas)
        {
            foreach (MapSublayer sublayer in sublayers)
            {
                if (sublayer is MapShapeSublayer mapShapeSublayer)
                {
                    mapShapeSublayer.DrawBubbles(canvas);
                }
            }
        }
    }

    internal sealed class SublayerElementRenderer : SfDrawableView
    {
        private readonly MapLayer mapLayer;

        internal SublayerElementRenderer(MapLayer mapLayer)
        {
            this.mapLayer = mapLayer;
        }
        protected sealed override void OnDraw(Microsoft.Maui.Graphics.ICanvas canvas, RectF rect)
        {
            if (this.mapLayer != null)
            {
                DrawShapeSublayersElements(this.mapLayer.Sublayers, canvas);
            }
        }

        /// <summary>
        /// Labels come from each sublayer's own ShapeHelper, which is passed the sublayer itself,
        /// the same call the main element renderer makes with the shape layer.
        /// </summary>
        private void DrawShapeSublayersElements(ObservableCollection<MapSublayer> sublayers, Microsoft.Maui.Graphics.ICanvas canvas)
        {
            foreach (MapSublayer sublayer in sublayers)
            {
                if (sublayer is MapShapeSublayer mapShapeSublayer)
                {
                    mapShapeSublayer.ShapeHelper.DrawLabels(canvas, mapShapeSublayer);
                }
            }
        }
    }
}
