/*
 * Shows a chart whose Y axis plot bands switch among three view-model collections. The constructor
 * applies the fill collection first, and afterwards the combo box's selected index picks the
 * replacement.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Inputs;
namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class HorizontalPlotBand : SampleView
    {
        public HorizontalPlotBand()
        {
            InitializeComponent();
            this.YAxis.PlotBands = this.ViewModel.NumericalPlotBandFillCollection;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Detaches the chart's platform handler when the view leaves the screen; the null
            // check skips a chart that never received a handler.
            this.horizontalPlotBandChart.Handler?.DisconnectHandler();
        }

        private void ComboBox_SelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            var c = sender as SfComboBox;
            // Indexes other than 0, 1 and 2 leave the current bands in place.
            if (c.SelectedIndex == 0)
            {
                this.YAxis.PlotBands = this.ViewModel.NumericalPlotBandFillCollection;
            }
            else if (c.SelectedIndex == 1)
            {
                this.YAxis.PlotBands = this.ViewModel.NumericalPlotBandLineCollection;
                this.YAxis.PlotOffsetEnd = 5;
            }
            else if (c.SelectedIndex == 2)
            {
                this.YAxis.PlotBands = this.ViewModel.SegmentPlotBandCollection;
            }
        }
    }
}
