/*
 * A ContentView whose content comes from its XAML markup, loaded when the view is constructed.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Gauges;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    public partial class LinearGaugeShapePointerHorizontal : ContentView
    {
            public LinearGaugeShapePointerHorizontal()
            {
                // Builds the markup's visual tree; elements named in the XAML are null until this
                // runs.
                this.InitializeComponent();
            }
    }
}
