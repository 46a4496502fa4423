/*
 * Code-behind for a XAML resource dictionary, compiled ahead of time, whose entries load when it
 * is constructed.
 */
namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartesianChartColorResources : ResourceDictionary
    {
        public CartesianChartColorResources()
        {
            // Adds the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
