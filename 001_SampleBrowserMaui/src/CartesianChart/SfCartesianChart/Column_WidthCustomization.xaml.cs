/*
 * Sample page whose XAML-defined layout hides its link area in card view and releases the Chart2
 * handler once the page disappears.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class Column_WidthCustomization : SampleView
    {
        public Column_WidthCustomization()
        {
            InitializeComponent();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Visibility is recomputed each time the page appears.
            this.hyperLinkLayout.IsVisible = !IsCardView;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Null-conditional call skips the disconnect when Chart2 has no handler.
            this.Chart2.Handler?.DisconnectHandler();
        }
    }
}
