namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    /// <summary>
    /// The drawable that the battery indicator sample keeps among its resources. The battery's body,
    /// cells and terminal are the gauge's content pointers, so it adds no drawing of its own.
    /// </summary>
    public class GraphicsDrawable : IDrawable
    {
        /// <summary>
        /// Draws nothing: the gauge shows the whole battery.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="dirtyRect">The area to draw.</param>
        public void Draw(ICanvas canvas, RectF dirtyRect)
        {
        }
    }
}
