/*
 * Builds a resource dictionary whose entries are declared in the paired XAML file.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace SampleBrowser.Maui.PolarChart.SfPolarChart
{
    public partial class PolarChartColorResources : ResourceDictionary
    {
        public PolarChartColorResources()
        {
           // Loads the XAML-declared entries; without this call the dictionary stays empty.
           this.InitializeComponent();
        }
    }
}
