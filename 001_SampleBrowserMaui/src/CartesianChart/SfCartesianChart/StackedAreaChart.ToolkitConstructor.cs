/*
 * Creates the stacked area chart sample view.
 */
namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart;

using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Toolkit.Charts;
using Syncfusion.Maui.Toolkit.GraphicsControl;

public partial class StackedAreaChart : SampleView
{
    public StackedAreaChart()
    {
        // Builds the view's markup-declared layout, including its chart, during construction.
        InitializeComponent();
    }
}
