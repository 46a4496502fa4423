/*
 * Code-behind for a sample view whose constructor does nothing but load its XAML-declared layout.
 */
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedAreaChart : SampleView
    {
        public StackedAreaChart()
        {
            // Creates the controls declared in XAML; they don't exist until this runs.
            InitializeComponent();
        }
    }
}
