/*
 * Sample page code-behind whose constructor only builds the view declared in XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;
 
namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class LogarithmicAxisChart : SampleView
    {
        public LogarithmicAxisChart()
        {
            // Creates the XAML-declared controls before any named element is used.
            InitializeComponent();
        }
    }
}
