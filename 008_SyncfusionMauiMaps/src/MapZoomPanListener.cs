using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Maps
{
    internal sealed class MapZoomPanListener : PanZoomListener, IDoubleTapGestureListener
    {
        private readonly bool baseIsImageryLayer;
        internal MapZoomPanListener(bool isImageryLayer)
        {
            this.baseIsImageryLayer = isImageryLayer;
        }

        /// <summary>
        /// Gets or sets a boolean value whether double tap is performed or not.
        /// </summary>
        internal bool IsDoubleTap { get; set; }

        /// <summary>
        /// Called while pinch is performed in zoom pan behavior.
        /// </summary>
        /// <param name="e"><see cref="PinchEventArgs"/>.</param>
        public override sealed void OnPinch(PinchEventArgs e)
        {
            // Only imagery layers compute pinch zoom here; other layers leave the whole gesture to
            // the base listener.
            if (baseIsImageryLayer)
            {
                if (!this.AllowPinchZoom)
                    return;

                if (e.Status == Microsoft.Maui.GestureStatus.Running)
                {
                    if (this.IsZoomingEnabled())
                    {
                        // Scale is relative to 1, so a pinch scale of 1.2 at factor 3 requests
                        // factor 3.2, and 0.8 requests 2.8.
                        this.OnZoom(this.CurrentZoomFactor + (e.Scale - 1), e.TouchPoint, e.Angle);
                    }
                }
                else
                {
                    // Started, completed and cancelled pinches still go to the base listener so
                    // its gesture state stays consistent.
                    base.OnPinch(e);
                }
            }
            else
            {
                base.OnPinch(e);
            }
        }

        /// <summary>
        /// Called when double tap is performed.
        /// </summary>
        /// <param name="e"><see cref="TapEventArgs"/>.</param>
        void IDoubleTapGestureListener.OnDoubleTap(TapEventArgs e)
        {
            if (!this.AllowDoubleTapZoom)
                return;

            // Set before ZoomTo so code reacting to the zoom can tell it came from a double tap.
            this.IsDoubleTap = true;
            var prevZoomLevel = this.CurrentZoomFactor;
            // Each double tap adds one level; at exactly MaxZoomFactor the level is kept, e.g. 4
            // becomes 5 when the maximum is 10, but 10 stays 10.
            var nextZoomLevel = prevZoomLevel==this.MaxZoomFactor ? prevZoomLevel : prevZoomLevel + 1;
            this.ZoomTo(nextZoomLevel, e.TapPoint);
        }
    }
}
