// Stand-in for Syncfusion.Maui.Core: the dock layout. Each child but the last is placed along the
// edge its Dock names, in order, in the space the ones before it left; the last child fills the
// rest. Nothing is drawn.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// The edge of a dock layout that a child is placed along.
    /// </summary>
    public enum Dock
    {
        /// <summary>The left edge.</summary>
        Left,

        /// <summary>The top edge.</summary>
        Top,

        /// <summary>The right edge.</summary>
        Right,

        /// <summary>The bottom edge.</summary>
        Bottom,
    }

    /// <summary>
    /// A layout that places its children along its edges and fills the rest with the last.
    /// </summary>
    public class SfDockLayout : SfView
    {
        /// <summary>Identifies the Dock attached property.</summary>
        public static readonly BindableProperty DockProperty =
            BindableProperty.CreateAttached("Dock", typeof(Dock), typeof(SfDockLayout), Dock.Left);

        /// <summary>
        /// Gets the edge a child is placed along.
        /// </summary>
        /// <param name="view">The child.</param>
        /// <returns>The edge.</returns>
        public static Dock GetDock(BindableObject view) => (Dock)view.GetValue(DockProperty);

        /// <summary>
        /// Sets the edge a child is placed along.
        /// </summary>
        /// <param name="view">The child.</param>
        /// <param name="value">The edge.</param>
        public static void SetDock(BindableObject view, Dock value) => view.SetValue(DockProperty, value);

        /// <inheritdoc/>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            double usedWidth = 0, usedHeight = 0, width = 0, height = 0;
            var children = this.Children.Where(child => child.Visibility != Visibility.Collapsed).ToList();
            for (var index = 0; index < children.Count; index++)
            {
                var size = children[index].Measure(Math.Max(0, widthConstraint - usedWidth), Math.Max(0, heightConstraint - usedHeight));
                var dock = GetDock((BindableObject)children[index]);
                if (index == children.Count - 1)
                {
                    width = Math.Max(width, usedWidth + size.Width);
                    height = Math.Max(height, usedHeight + size.Height);
                }
                else if (dock is Dock.Left or Dock.Right)
                {
                    height = Math.Max(height, usedHeight + size.Height);
                    usedWidth += size.Width;
                }
                else
                {
                    width = Math.Max(width, usedWidth + size.Width);
                    usedHeight += size.Height;
                }
            }

            return new Size(
                double.IsFinite(widthConstraint) ? widthConstraint : Math.Max(width, usedWidth),
                double.IsFinite(heightConstraint) ? heightConstraint : Math.Max(height, usedHeight));
        }

        /// <inheritdoc/>
        protected override Size ArrangeContent(Rect bounds)
        {
            var rest = new Rect(0, 0, bounds.Width, bounds.Height);
            var children = this.Children.Where(child => child.Visibility != Visibility.Collapsed).ToList();
            for (var index = 0; index < children.Count; index++)
            {
                var child = children[index];
                if (index == children.Count - 1)
                {
                    child.Arrange(rest);
                    break;
                }

                var width = Math.Min(child.DesiredSize.Width, rest.Width);
                var height = Math.Min(child.DesiredSize.Height, rest.Height);
                switch (GetDock((BindableObject)child))
                {
                    case Dock.Left:
                        child.Arrange(new Rect(rest.X, rest.Y, width, rest.Height));
                        rest = new Rect(rest.X + width, rest.Y, rest.Width - width, rest.Height);
                        break;
                    case Dock.Right:
                        child.Arrange(new Rect(rest.Right - width, rest.Y, width, rest.Height));
                        rest = new Rect(rest.X, rest.Y, rest.Width - width, rest.Height);
                        break;
                    case Dock.Top:
                        child.Arrange(new Rect(rest.X, rest.Y, rest.Width, height));
                        rest = new Rect(rest.X, rest.Y + height, rest.Width, rest.Height - height);
                        break;
                    default:
                        child.Arrange(new Rect(rest.X, rest.Bottom - height, rest.Width, height));
                        rest = new Rect(rest.X, rest.Y, rest.Width, rest.Height - height);
                        break;
                }
            }

            return bounds.Size;
        }
    }
}
