/*
 * Provides the drawable views that paint a map layer; each keeps the layer it was built with and,
 * on every draw pass, hands its canvas to that layer's own drawing method. Shapes, bubbles, labels
 * with markers, and sublayers are drawn by separate views, and the sublayers are split in two by
 * type.
 */
namespace Syncfusion.Maui.Maps
{
    using System.Collections.ObjectModel;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Graphics.Internals;

    internal sealed class MapBubbleRenderer : SfDrawableView
    {
        private readonly MapShapeLayer shapeLayer;

        internal MapBubbleRenderer(MapShapeLayer mapShapelayer) 
        {
            this.shapeLayer = mapShapelayer;
        }

        protected sealed override void OnDraw(Microsoft.Maui.Graphics.ICanvas canvas, RectF dirtyRect)
        {
            this.shapeLayer.DrawBubbles(canvas);
        }
    }

    internal sealed class MapElementRenderer : SfDrawableView
    {
        private readonly MapLayer mapLayer;

        internal MapElementRenderer(MapLayer mapLayer)
        {
            this.mapLayer = mapLayer;
        }

        /// <summary>
        /// Labels are drawn before markers on the same canvas, so markers paint over labels. Only a
        /// shape layer has labels, while markers are drawn for any layer.
        /// </summary>
        protected sealed override void OnDraw(Microsoft.Maui.Graphics.ICanvas canvas, RectF dirtyRect)
        {
            if (this.mapLayer is MapShapeLayer shapeLayer)
            {
                shapeLayer.ShapeHelper.DrawLabels(canvas, shapeLayer);
            }

            this.mapLayer?.DrawMarkers(canvas);
        }
    }

    internal sealed class MapRenderer : SfDrawableView
    {
        private readonly MapShapeLayer shapeLayer;

        internal MapRenderer(MapShapeLayer mapShapelayer)
        {
            this.shapeLayer = mapShapelayer;
        }

        protected sealed override void OnDraw(Microsoft.Maui.Graphics.ICanvas canvas, RectF dirtyRect)
        {
            // Saving and restoring around DrawSegments keeps any transform, clip or paint settings
            // it changes from carrying into later drawing on this canvas.
            canvas.SaveState();
            shapeLayer.DrawSegments(canvas);
            canvas.RestoreState();
        }
    }

    internal sealed class MapSubShapeLayerRenderer : SfDrawableView
    {
        private readonly MapLayer mapLayer;

        internal MapSubShapeLayerRenderer(MapLayer mapLayer)
        {
            this.mapLayer = mapLayer;
        }

        protected sealed override void OnDraw(Microsoft.Maui.Graphics.ICanvas canvas, RectF dirtyRect)
        {
            if (this.mapLayer != null)
            {
                DrawSublayers(this.mapLayer.Sublayers, canvas);
            }
        }

        /// <summary>
        /// Only shape sublayers are drawn here; MapSubVectorLayerRenderer takes every other kind,
        /// so each sublayer is drawn by exactly one of the two views.
        /// </summary>
        private static void DrawSublayers(ObservableCollection<MapSublayer> sublayers, Microsoft.Maui.Graphics.ICanvas canvas)
        {
            foreach (MapSublayer sublayer in sublayers)
            {
                if (sublayer is MapShapeSublayer)
                {
                    sublayer.DrawSublayers(canvas);
                }
            }
        }
    }

    internal sealed class MapSubVectorLayerRenderer : SfDrawableView
    {
        private readonly MapLayer mapLayer;

        internal MapSubVectorLayerRenderer(MapLayer mapLayer)
        {
            this.mapLayer = mapLayer;
        }

        protected sealed override void OnDraw(Microsoft.Maui.Graphics.ICanvas canvas, RectF dirtyRect)
        {
            if (this.mapLayer != null)
            {
                DrawSublayers(this.mapLayer.Sublayers, canvas);
            }
        }

        private static void DrawSublayers(ObservableCollection<MapSublayer> sublayers, Microsoft.Maui.Graphics.ICanvas canvas)
        {
            foreach (MapSublayer sublayer in sublayers)
            {
                // This is the inverse of the test in MapSubShapeLayerRenderer, so any sublayer
                // that is not a shape sublayer is drawn here, in collection order.
                if (!(sublayer is MapShapeSublayer))
                {
                    sublayer.DrawSublayers(canvas);
                }
            }
        }
    }
}
