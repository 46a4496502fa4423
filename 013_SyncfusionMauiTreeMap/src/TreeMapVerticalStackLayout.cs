/*
 * Splits the tree map's area among its children: a legend takes a strip at its placement side, a
 * drill-down header takes a strip of its set height at the top of what remains, and every other
 * child gets the remainder. The same rectangle computation serves both measuring and arranging, so
 * children are measured at exactly the sizes they will be arranged in. InvalidateLayout re-runs
 * the arrange at once when the layout already has a size.
 */
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the layout that holds the tree map's legend, drill-down header and items: the
    /// legend takes its size at its placement, the header its height below a top legend, and the
    /// items the rest.
    /// </summary>
    internal class TreeMapVerticalStackLayout : TreeMapBaseLayout
    {
        private readonly SfTreeMap treeMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeMapVerticalStackLayout"/> class.
        /// </summary>
        /// <param name="treeMap">The tree map.</param>
        internal TreeMapVerticalStackLayout(SfTreeMap treeMap)
        {
            this.treeMap = treeMap;
        }

        /// <summary>
        /// Places the legend, header and items again.
        /// </summary>
        internal void InvalidateLayout()
        {
            // Besides requesting a new measure, arranges immediately with the current size. This
            // is skipped when either dimension is 0, because there is nothing to split yet.
            this.InvalidateMeasure();
            if (this.Width > 0 && this.Height > 0)
            {
                this.LayoutArrangeChildren(new Rect(0, 0, this.Width, this.Height));
            }
        }

        /// <inheritdoc/>
        internal override Size LayoutMeasure(double widthConstraint, double heightConstraint)
        {
            // Children are measured with the rectangles they will receive, not with the full
            // constraints.
            foreach (var (child, rect) in this.GetChildRects(new Rect(0, 0, widthConstraint, heightConstraint)))
            {
                child.Measure(rect.Width, rect.Height);
            }

            return new Size(widthConstraint, heightConstraint);
        }

        /// <inheritdoc/>
        internal override Size LayoutArrangeChildren(Rect bounds)
        {
            foreach (var (child, rect) in this.GetChildRects(bounds))
            {
                child.Arrange(rect);
            }

            return bounds.Size;
        }

        private (View Child, Rect Rect)[] GetChildRects(Rect bounds)
        {
            // All rectangles start at 0,0 whatever the bounds' offset.
            var rect = new Rect(0, 0, bounds.Width, bounds.Height);
            var legend = this.Children.OfType<LegendLayout>().FirstOrDefault();
            var legendRect = Rect.Zero;
            if (legend != null)
            {
                var settings = this.treeMap.LegendSettings;
                var size = TreeMapViewHelper.GetDefaultLegendSize(settings, bounds.Width, bounds.Height);
                // Each placement cuts its strip off one side of the remaining rectangle. Top, and
                // any placement not listed, takes the top strip.
                switch (settings.Placement)
                {
                    case LegendPlacement.Bottom:
                        legendRect = new Rect(0, rect.Height - size.Height, rect.Width, size.Height);
                        rect.Height -= size.Height;
                        break;
                    case LegendPlacement.Left:
                        legendRect = new Rect(0, 0, size.Width, rect.Height);
                        rect.X = size.Width;
                        rect.Width -= size.Width;
                        break;
                    case LegendPlacement.Right:
                        legendRect = new Rect(rect.Width - size.Width, 0, size.Width, rect.Height);
                        rect.Width -= size.Width;
                        break;
                    default:
                        legendRect = new Rect(0, 0, rect.Width, size.Height);
                        rect.Y = size.Height;
                        rect.Height -= size.Height;
                        break;
                }
            }

            var header = this.Children.OfType<DrillDownHeaderLayout>().FirstOrDefault();
            var headerRect = Rect.Zero;
            if (header != null)
            {
                // The header sits at the top of the rectangle left by the legend, so it lies below
                // a top legend and beside a left or right one. With 400 by 300, a bottom legend 40
                // high and a header 30 high, the header gets 0,0,400,30 and the items
                // 0,30,400,230.
                headerRect = new Rect(rect.X, rect.Y, rect.Width, this.treeMap.DrillDownHeaderSettings.Height);
                rect.Y += headerRect.Height;
                rect.Height -= headerRect.Height;
            }

            // Only the first legend and the first header get their strips; any other view,
            // including further legends or headers, receives the remaining rectangle.
            return this.Children.OfType<View>().Select(child => (child, child == legend ? legendRect : child == header ? headerRect : rect)).ToArray();
        }
    }
}
