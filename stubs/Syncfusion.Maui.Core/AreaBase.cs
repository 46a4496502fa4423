// Stand-in for Syncfusion.Maui.Core: the area of a chart-like control, which holds its plot area
// and has it updated whenever the area gets a new size.
namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>
    /// The plot area of a control: where its data is shown, and the source of its legend's items.
    /// </summary>
    public interface IPlotArea : ILegendItemsSource
    {
        /// <summary>
        /// Gets the plot area's bounds; empty until it is laid out.
        /// </summary>
        Rect PlotAreaBounds { get; }
    }

    /// <summary>
    /// The area that holds a control's plot area.
    /// </summary>
    public abstract class AreaBase : AbsoluteLayout
    {
        /// <summary>
        /// Gets the plot area.
        /// </summary>
        public abstract IPlotArea PlotArea { get; }

        /// <summary>
        /// Updates the area's content for its current size.
        /// </summary>
        protected abstract void UpdateAreaCore();

        /// <inheritdoc/>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            this.UpdateAreaCore();
        }
    }
}
