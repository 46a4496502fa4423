/*
 * Turns on tooltips for all four stacked area series of the chart sample. On Android and iOS it
 * also handles tooltip activation, replacing each tooltip's item with its string form plus a
 * trailing space.
 */
using Syncfusion.Maui.Charts;
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;

using PointerEventArgs = Syncfusion.Maui.Charts.PointerEventArgs;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedAreaChart: SampleView
    {
        public StackedAreaChart()
        {
			// This must run first because it creates the named series and chart that the later
			// lines use.
			this.InitializeComponent();

			if (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS)
            {
                AreaSeries1.ShowTooltip=  true;
                AreaSeries2.ShowTooltip =  true;
                AreaSeries3.ShowTooltip =  true;
                AreaSeries4.ShowTooltip = true;
                cartesianChart.TooltipBehavior.Activated += (sender, e) =>
				{
					// Only TooltipInfo payloads are rewritten; any other Info is left unchanged.
					if (e.Info is TooltipInfo c)
					{
						c.Item = $"{c.Item} ";
					}
				};
            }

            // This condition is the exact complement of the one above, so the series show tooltips
            // on every platform.
            if (Device.RuntimePlatform != Device.Android && Device.RuntimePlatform != Device.iOS)
            {
                // Tooltip.
                AreaSeries1.ShowTooltip = true;
                AreaSeries2.ShowTooltip = true;
                AreaSeries3.ShowTooltip = true;
                AreaSeries4.ShowTooltip = true;
            }
        }
    }
}
