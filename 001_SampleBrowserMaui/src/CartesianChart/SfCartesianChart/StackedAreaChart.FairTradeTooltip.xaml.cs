/*
 * Code-behind for a chart sample view whose constructor only loads the content declared in its
 * XAML.
 */
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedAreaChart : SampleView
    {
        /// <summary>
        /// Constructor for Areas charts samples
        /// </summary>
        public StackedAreaChart()
        {
            // Builds the markup-declared controls, so none of them exist until this call returns.
            InitializeComponent();
        }
    }
}
