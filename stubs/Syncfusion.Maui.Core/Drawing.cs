// Stand-in for Syncfusion.Maui.Core: an accessibility node that a drawn view reports, and a view
// that only draws.
namespace Syncfusion.Maui.Graphics.Internals
{
    /// <summary>
    /// One accessibility node of a drawn view: an area and the text read for it.
    /// </summary>
    public class SemanticsNode
    {
        /// <summary>
        /// Gets or sets the node's identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the node's area within its view.
        /// </summary>
        public Rect Bounds { get; set; }

        /// <summary>
        /// Gets or sets the text read for the node.
        /// </summary>
        public string Text { get; set; } = string.Empty;
    }

    /// <summary>
    /// A view that only draws.
    /// </summary>
    public class SfDrawableView : View, IDrawable
    {
        /// <summary>
        /// Gets how many times the view asked to be redrawn.
        /// </summary>
        public int DrawInvalidationCount { get; private set; }

        /// <summary>
        /// Asks for the view to be drawn again.
        /// </summary>
        public void InvalidateDrawable()
        {
            this.DrawInvalidationCount++;
        }

        /// <inheritdoc/>
        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect) => this.OnDraw(canvas, dirtyRect);

        /// <summary>
        /// Draws the view.
        /// </summary>
        /// <param name="canvas">The canvas to draw on.</param>
        /// <param name="dirtyRect">The area to draw.</param>
        protected virtual void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
        }
    }
}
