/*
 * Overrides Destroy for the CartesianLegend sample view so that it drops its binding context.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class CartesianLegend : SampleView
	{

        override public void Destroy()
		{
			// Setting null removes the data source that this view's bindings read from.
			this.BindingContext = null;
		}
	}
}
