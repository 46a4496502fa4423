// Stand-in for Syncfusion.Maui.Charts: the legend's settings. The chart builds the legend's item
// views from them.
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// The shape of a legend item's icon.
    /// </summary>
    public enum ChartLegendIconType
    {
        /// <summary>A circle.</summary>
        Circle,

        /// <summary>The shape of the series' type.</summary>
        SeriesType,
    }

    /// <summary>
    /// A chart's legend: where it sits, how its items look, and whether a tap on an item shows or
    /// hides its series.
    /// </summary>
    public class ChartLegend : Element
    {
        /// <summary>
        /// Identifies the <see cref="Placement"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlacementProperty =
            BindableProperty.Create(nameof(Placement), typeof(LegendPlacement), typeof(ChartLegend), LegendPlacement.Top);

        /// <summary>
        /// Identifies the <see cref="ToggleSeriesVisibility"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToggleSeriesVisibilityProperty =
            BindableProperty.Create(nameof(ToggleSeriesVisibility), typeof(bool), typeof(ChartLegend), false);

        /// <summary>
        /// Identifies the <see cref="ItemTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ChartLegend), null, propertyChanged: OnItemTemplateChanged);

        /// <summary>
        /// Gets or sets where the legend sits.
        /// </summary>
        public LegendPlacement Placement
        {
            get => (LegendPlacement)this.GetValue(PlacementProperty);
            set => this.SetValue(PlacementProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a tap on an item shows or hides its series.
        /// </summary>
        public bool ToggleSeriesVisibility
        {
            get => (bool)this.GetValue(ToggleSeriesVisibilityProperty);
            set => this.SetValue(ToggleSeriesVisibilityProperty, value);
        }

        /// <summary>
        /// Gets or sets the template of an item's view, whose binding context is the
        /// <see cref="LegendItem"/>.
        /// </summary>
        public DataTemplate? ItemTemplate
        {
            get => (DataTemplate?)this.GetValue(ItemTemplateProperty);
            set => this.SetValue(ItemTemplateProperty, value);
        }

        private static void OnItemTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (((ChartLegend)bindable).Parent is ChartBase chart)
            {
                chart.UpdateLegend();
            }
        }
    }
}
