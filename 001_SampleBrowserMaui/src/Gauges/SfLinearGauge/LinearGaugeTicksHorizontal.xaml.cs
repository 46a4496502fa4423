/*
 * Backs a XAML content view whose only logic loads its markup-defined layout.
 */
using Syncfusion.Maui.Gauges;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    public partial class LinearGaugeTicksHorizontal : ContentView
    {
        public LinearGaugeTicksHorizontal()
        {
            // Named XAML elements stay null until this call builds the view tree.
            InitializeComponent ();
        }
    }
}
