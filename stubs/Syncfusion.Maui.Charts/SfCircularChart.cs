// Stand-in for Syncfusion.Maui.Charts: the circular chart. It keeps its series, hosts a doughnut's
// centre view with the series as its binding context, sizes the doughnut's centre hole from its own
// size, and lists one legend item a point. Nothing is drawn.
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// A chart of circular series, such as pies and doughnuts.
    /// </summary>
    [ContentProperty(nameof(Series))]
    public class SfCircularChart : ChartBase
    {
        /// <summary>
        /// Hosts a doughnut's centre view in place of the one it had.
        /// </summary>
        /// <param name="oldView">The view it replaces.</param>
        /// <param name="series">The series.</param>
        internal void HostCenterView(View? oldView, DoughnutSeries series)
        {
            if (oldView != null)
            {
                this.Remove(oldView);
            }

            if (series.CenterView is View view)
            {
                view.BindingContext = series;
                this.Add(view);
            }
        }

        /// <inheritdoc/>
        internal override IEnumerable<LegendItem> GetLegendItems()
        {
            var series = this.Series.FirstOrDefault();
            var items = series?.Items ?? new List<object>();
            var palette = series?.PaletteBrushes;
            for (var index = 0; index < items.Count; index++)
            {
                yield return new LegendItem
                {
                    Item = items[index],
                    Text = ChartSeries.ValueAt(items[index], series!.XBindingPath)?.ToString() ?? string.Empty,
                    IconBrush = palette == null || palette.Count == 0 ? null : palette[index % palette.Count],
                };
            }
        }

        /// <inheritdoc/>
        protected override void OnSeriesAdded(ChartSeries series)
        {
            if (series is DoughnutSeries doughnut)
            {
                doughnut.ChartSide = Math.Max(0, Math.Min(this.Width, this.Height));
                this.HostCenterView(null, doughnut);
            }
        }

        /// <inheritdoc/>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            foreach (var doughnut in this.Series.OfType<DoughnutSeries>())
            {
                doughnut.ChartSide = Math.Min(width, height);
            }
        }
    }
}
