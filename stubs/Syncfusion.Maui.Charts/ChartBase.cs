// Stand-in for Syncfusion.Maui.Charts: what both charts share: the title, the legend (one item view a
// series, or a point for a circular chart, which a tap toggles when the legend allows it) and the
// chart's own elements kept as logical children, so that they take the chart's binding context.
using System.Collections.Specialized;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// The base of the cartesian and circular charts.
    /// </summary>
    public abstract class ChartBase : SfView
    {
        /// <summary>
        /// Identifies the <see cref="Title"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(object), typeof(ChartBase), null, propertyChanged: OnViewPartChanged);

        /// <summary>
        /// Identifies the <see cref="Legend"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LegendProperty =
            BindableProperty.Create(nameof(Legend), typeof(ChartLegend), typeof(ChartBase), null, propertyChanged: OnElementPartChanged);

        private HorizontalStackLayout? legendView;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBase"/> class.
        /// </summary>
        protected ChartBase()
        {
            this.Series.CollectionChanged += this.OnSeriesCollectionChanged;
        }

        /// <summary>
        /// Gets or sets the chart's title: a view, or a text.
        /// </summary>
        public object? Title
        {
            get => this.GetValue(TitleProperty);
            set => this.SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Gets or sets the legend.
        /// </summary>
        public ChartLegend? Legend
        {
            get => (ChartLegend?)this.GetValue(LegendProperty);
            set => this.SetValue(LegendProperty, value);
        }

        /// <summary>
        /// Gets the series of the chart.
        /// </summary>
        public ChartSeriesCollection Series { get; } = new ChartSeriesCollection();

        /// <summary>
        /// Builds the legend's items again from the series: called when a series, its data, its
        /// label or its visibility changes.
        /// </summary>
        internal void UpdateLegend()
        {
            var legend = this.Legend;
            if (legend == null)
            {
                if (this.legendView != null)
                {
                    this.Remove(this.legendView);
                    this.legendView = null;
                }

                return;
            }

            // The legend's view stays in the chart and only its items are built again, so the
            // chart's children do not change while a binding context spreads through them.
            if (this.legendView == null)
            {
                this.legendView = new HorizontalStackLayout();
                this.Add(this.legendView);
            }

            this.legendView.Clear();
            foreach (var item in this.GetLegendItems())
            {
                var view = legend.ItemTemplate?.CreateContent() as View ?? new Label { Text = item.Text };
                view.BindingContext = item;
                view.AddGestureListener(new LegendItemTapListener(legend, item));
                this.legendView.Add(view);
            }
        }

        /// <summary>
        /// Gets the legend's items: one a series by default.
        /// </summary>
        /// <returns>The items, in the order of the series.</returns>
        internal virtual IEnumerable<LegendItem> GetLegendItems()
        {
            for (var index = 0; index < this.Series.Count; index++)
            {
                var series = this.Series[index];
                yield return new LegendItem
                {
                    Item = series,
                    Text = series.Label ?? string.Empty,
                    IconBrush = this.GetSeriesBrush(series, index),
                };
            }
        }

        /// <summary>
        /// Gets the brush a series is drawn with: its own fill, or the palette's brush for its place.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="index">The series' place in the chart.</param>
        /// <returns>The brush, or null when neither is set.</returns>
        internal virtual Brush? GetSeriesBrush(ChartSeries series, int index) => series.Fill;

        /// <summary>
        /// Keeps a part of the chart (a series, axis, legend or behaviour) as a logical child, so it
        /// takes the chart's binding context.
        /// </summary>
        /// <param name="oldPart">The part it replaces.</param>
        /// <param name="newPart">The new part.</param>
        internal void ReplacePart(Element? oldPart, Element? newPart)
        {
            if (oldPart != null)
            {
                this.RemoveLogicalChild(oldPart);
            }

            if (newPart != null)
            {
                this.AddLogicalChild(newPart);
            }
        }

        /// <summary>
        /// Called when a series joins the chart.
        /// </summary>
        /// <param name="series">The series.</param>
        protected virtual void OnSeriesAdded(ChartSeries series)
        {
        }

        private static void OnViewPartChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var chart = (ChartBase)bindable;
            if (oldValue is View oldView)
            {
                chart.Remove(oldView);
            }

            if (newValue is View newView)
            {
                chart.Insert(0, newView);
            }
        }

        private static void OnElementPartChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var chart = (ChartBase)bindable;
            chart.ReplacePart(oldValue as Element, newValue as Element);
            if (newValue is ChartLegend || oldValue is ChartLegend)
            {
                chart.UpdateLegend();
            }
        }

        private void OnSeriesCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (ChartSeries series in e.OldItems ?? Array.Empty<ChartSeries>())
            {
                series.Chart = null;
                this.ReplacePart(series, null);
            }

            foreach (ChartSeries series in e.NewItems ?? Array.Empty<ChartSeries>())
            {
                series.Chart = this;
                this.ReplacePart(null, series);
                this.OnSeriesAdded(series);
            }

            this.UpdateLegend();
        }

        private sealed class LegendItemTapListener : ITapGestureListener
        {
            private readonly ChartLegend legend;
            private readonly LegendItem item;

            public LegendItemTapListener(ChartLegend legend, LegendItem item)
            {
                this.legend = legend;
                this.item = item;
            }

            public void OnTap(TapEventArgs e)
            {
                if (this.legend.ToggleSeriesVisibility && this.item.Item is ChartSeries series)
                {
                    series.IsVisible = !series.IsVisible;
                }
            }
        }
    }

    /// <summary>
    /// The series of a chart.
    /// </summary>
    public class ChartSeriesCollection : System.Collections.ObjectModel.ObservableCollection<ChartSeries>
    {
    }
}
