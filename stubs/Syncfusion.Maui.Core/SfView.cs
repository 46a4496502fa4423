// Stand-in for Syncfusion.Maui.Core: the base views. They hold and lay out their children as MAUI
// layouts do; drawing entry points stay callable, and invalidation needs no renderer.
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// Where a view's own drawing goes relative to its children.
    /// </summary>
    public enum DrawingOrder
    {
        /// <summary>The view draws nothing of its own.</summary>
        NoDraw,

        /// <summary>The view draws above its children.</summary>
        AboveContent,

        /// <summary>The view draws below its children.</summary>
        BelowContent,
    }

    /// <summary>
    /// A layout that draws: its children are laid out by <see cref="MeasureContent"/> and
    /// <see cref="ArrangeContent"/>, each filling the view by default, and its own drawing is
    /// <see cref="OnDraw"/>.
    /// </summary>
    public abstract class SfView : Layout, IDrawable
    {
        private DrawingOrder drawingOrder = DrawingOrder.NoDraw;

        /// <summary>
        /// Gets or sets where the view's own drawing goes relative to its children.
        /// </summary>
        public DrawingOrder DrawingOrder
        {
            get => this.drawingOrder;
            set
            {
                this.drawingOrder = value;
                this.InvalidateDrawable();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether children are clipped to the view's bounds.
        /// </summary>
        public bool ClipToBounds
        {
            get => this.IsClippedToBounds;
            set => this.IsClippedToBounds = value;
        }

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

        /// <summary>
        /// Asks for the view's accessibility nodes to be built again.
        /// </summary>
        public void InvalidateSemantics()
        {
        }

        /// <summary>
        /// Gets the view's accessibility nodes for the given size.
        /// </summary>
        /// <param name="width">The view's width.</param>
        /// <param name="height">The view's height.</param>
        /// <returns>The nodes, or null when the view has none.</returns>
        public List<SemanticsNode>? GetSemanticsNodes(double width, double height) => this.GetSemanticsNodesCore(width, height);

        /// <inheritdoc/>
        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect)
        {
            if (this.DrawingOrder != DrawingOrder.NoDraw)
            {
                this.OnDraw(canvas, dirtyRect);
            }
        }

        /// <summary>
        /// Draws the view's own content.
        /// </summary>
        /// <param name="canvas">The canvas to draw on.</param>
        /// <param name="dirtyRect">The area to draw.</param>
        protected virtual void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
        }

        /// <summary>
        /// Builds the view's accessibility nodes.
        /// </summary>
        /// <param name="width">The view's width.</param>
        /// <param name="height">The view's height.</param>
        /// <returns>The nodes, or null when the view has none.</returns>
        protected virtual List<SemanticsNode>? GetSemanticsNodesCore(double width, double height)
        {
            return null;
        }

        /// <summary>
        /// Measures the children; each may take the whole constraint.
        /// </summary>
        /// <param name="widthConstraint">The available width.</param>
        /// <param name="heightConstraint">The available height.</param>
        /// <returns>The size the view wants.</returns>
        protected virtual Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            double width = 0, height = 0;
            foreach (var child in this.Children)
            {
                var size = child.Measure(widthConstraint, heightConstraint);
                width = Math.Max(width, size.Width);
                height = Math.Max(height, size.Height);
            }

            return new Size(
                double.IsFinite(widthConstraint) ? widthConstraint : width,
                double.IsFinite(heightConstraint) ? heightConstraint : height);
        }

        /// <summary>
        /// Arranges the children; a child with absolute layout bounds set takes them, each other
        /// fills the given bounds.
        /// </summary>
        /// <param name="bounds">The bounds to arrange in.</param>
        /// <returns>The size that was used.</returns>
        protected virtual Size ArrangeContent(Rect bounds)
        {
            foreach (var child in this.Children)
            {
                child.Arrange(child is BindableObject placed && placed.IsSet(AbsoluteLayout.LayoutBoundsProperty) ? AbsoluteLayout.GetLayoutBounds(placed) : new Rect(0, 0, bounds.Width, bounds.Height));
            }

            return bounds.Size;
        }

        /// <inheritdoc/>
        protected override ILayoutManager CreateLayoutManager() => new SfViewLayoutManager(this);

        private sealed class SfViewLayoutManager : ILayoutManager
        {
            private readonly SfView view;

            public SfViewLayoutManager(SfView view)
            {
                this.view = view;
            }

            public Size Measure(double widthConstraint, double heightConstraint) => this.view.MeasureContent(widthConstraint, heightConstraint);

            public Size ArrangeChildren(Rect bounds) => this.view.ArrangeContent(bounds);
        }
    }

    /// <summary>
    /// A drawing view that hosts one content view.
    /// </summary>
    public class SfContentView : SfView
    {
        /// <summary>
        /// Identifies the <see cref="Content"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(SfContentView), null, propertyChanged: OnContentChanged);

        /// <summary>
        /// Gets or sets the hosted view.
        /// </summary>
        public View? Content
        {
            get => (View?)this.GetValue(ContentProperty);
            set => this.SetValue(ContentProperty, value);
        }

        private static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (SfContentView)bindable;
            if (oldValue is View oldView)
            {
                view.Remove(oldView);
            }

            if (newValue is View newView)
            {
                view.Add(newView);
            }
        }
    }
}
