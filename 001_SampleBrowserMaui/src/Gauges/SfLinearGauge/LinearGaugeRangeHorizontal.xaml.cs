/*
 * Code-behind for a ContentView whose content is defined in paired XAML.
 */
using Syncfusion.Maui.Gauges;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    public partial class LinearGaugeRangeHorizontal : ContentView
    {
        public LinearGaugeRangeHorizontal()
        {
            // Loads the XAML-declared content; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
