// Stand-in for Syncfusion.Maui.Core: the zoom and pan gestures of a view. It keeps the zoom
// factor within its limits, and turns pinches, zoom requests and touch drags that the host or a
// test delivers into zooming (which its owner may cancel) and panning steps.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>
    /// A requested change of the zoom factor, about a point.
    /// </summary>
    public sealed class ZoomingEventArgs : EventArgs
    {
        /// <summary>Gets or sets the zoom factor before the change.</summary>
        public double PreviousZoomFactor { get; set; }

        /// <summary>Gets or sets the zoom factor asked for, within the limits.</summary>
        public double ZoomFactor { get; set; }

        /// <summary>Gets or sets the point that stays in place, or null for the view's center.</summary>
        public Point? Origin { get; set; }

        /// <summary>Gets or sets a value indicating whether the change is refused.</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A step of a pan.
    /// </summary>
    public sealed class PanEventArgs : EventArgs
    {
        /// <summary>Gets or sets the state of the pan.</summary>
        public GestureStatus Status { get; set; }

        /// <summary>Gets or sets where the pointer is.</summary>
        public Point TouchPoint { get; set; }

        /// <summary>Gets or sets how far the pointer moved since the last step.</summary>
        public Point Translation { get; set; }
    }

    /// <summary>
    /// Turns pinches, zoom requests and drags into zooming and panning.
    /// </summary>
    public class PanZoomListener : ITouchListener, IPinchGestureListener
    {
        private Point? lastPoint;
        private bool isPanning;

        /// <summary>Occurs when the zoom factor is to change; a handler may refuse the change.</summary>
        public event EventHandler<ZoomingEventArgs>? Zooming;

        /// <summary>Occurs for each step of a pan.</summary>
        public event EventHandler<PanEventArgs>? Panning;

        /// <summary>Gets or sets the zoom factor.</summary>
        public double CurrentZoomFactor { get; set; } = 1;

        /// <summary>Gets or sets the least zoom factor.</summary>
        public double MinZoomFactor { get; set; } = 1;

        /// <summary>Gets or sets the greatest zoom factor.</summary>
        public double MaxZoomFactor { get; set; } = 15;

        /// <summary>Gets or sets a value indicating whether a pinch zooms.</summary>
        public bool AllowPinchZoom { get; set; } = true;

        /// <summary>Gets or sets a value indicating whether a drag pans.</summary>
        public bool AllowPan { get; set; } = true;

        /// <summary>Gets or sets a value indicating whether a double tap zooms.</summary>
        public bool AllowDoubleTapZoom { get; set; }

        /// <summary>
        /// Gets a value indicating whether the limits leave room to zoom.
        /// </summary>
        /// <returns>Whether the zoom factor can change.</returns>
        public bool IsZoomingEnabled() => this.MaxZoomFactor > this.MinZoomFactor;

        /// <summary>
        /// Zooms to a factor about the view's center.
        /// </summary>
        /// <param name="zoomFactor">The factor.</param>
        public void ZoomTo(double zoomFactor) => this.OnZoom(zoomFactor, null, 0);

        /// <summary>
        /// Zooms to a factor about a point.
        /// </summary>
        /// <param name="zoomFactor">The factor.</param>
        /// <param name="origin">The point that stays in place.</param>
        public void ZoomTo(double zoomFactor, Point origin) => this.OnZoom(zoomFactor, origin, 0);

        /// <summary>
        /// Zooms by a pinch step, about the pinch's center.
        /// </summary>
        /// <param name="e">The step.</param>
        public virtual void OnPinch(PinchEventArgs e)
        {
            if (this.AllowPinchZoom && e.Status == GestureStatus.Running)
            {
                this.OnZoom(this.CurrentZoomFactor * e.Scale, e.TouchPoint, e.Angle);
            }
        }

        /// <summary>
        /// Pans by a drag: each move of a pressed pointer is a step, the release ends the pan.
        /// </summary>
        /// <param name="e">The pointer's action.</param>
        public void OnTouch(PointerEventArgs e)
        {
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.lastPoint = e.TouchPoint;
                    break;
                case PointerActions.Moved when this.lastPoint is Point last && this.AllowPan:
                    this.Panning?.Invoke(this, new PanEventArgs { Status = this.isPanning ? GestureStatus.Running : GestureStatus.Started, TouchPoint = e.TouchPoint, Translation = new Point(e.TouchPoint.X - last.X, e.TouchPoint.Y - last.Y) });
                    this.isPanning = true;
                    this.lastPoint = e.TouchPoint;
                    break;
                case PointerActions.Released:
                case PointerActions.Cancelled:
                    if (this.isPanning)
                    {
                        this.Panning?.Invoke(this, new PanEventArgs { Status = GestureStatus.Completed, TouchPoint = e.TouchPoint });
                    }

                    this.isPanning = false;
                    this.lastPoint = null;
                    break;
            }
        }

        /// <summary>
        /// Asks for a new zoom factor, kept within the limits, and takes it unless a handler
        /// refuses it.
        /// </summary>
        /// <param name="zoomFactor">The factor.</param>
        /// <param name="origin">The point that stays in place, or null for the view's center.</param>
        /// <param name="angle">The pinch's angle.</param>
        protected void OnZoom(double zoomFactor, Point? origin, double angle)
        {
            var factor = Math.Clamp(zoomFactor, this.MinZoomFactor, Math.Max(this.MinZoomFactor, this.MaxZoomFactor));
            if (factor == this.CurrentZoomFactor)
            {
                return;
            }

            var args = new ZoomingEventArgs { PreviousZoomFactor = this.CurrentZoomFactor, ZoomFactor = factor, Origin = origin };
            this.Zooming?.Invoke(this, args);
            if (!args.Cancel)
            {
                this.CurrentZoomFactor = factor;
            }
        }
    }
}
