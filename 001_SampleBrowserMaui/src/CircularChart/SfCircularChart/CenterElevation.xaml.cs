/*
 * Code-behind for a sample view that builds its XAML-declared layout and keeps the base appearing
 * behavior unchanged.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CircularChart.SfCircularChart
{
    public partial class CenterElevation : SampleView
    {
        public CenterElevation()
        {
            // Builds the controls declared in the paired XAML file.
            this.InitializeComponent();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
