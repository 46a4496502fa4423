/*
 * Sample page that swaps the gauge shown in contentView between horizontal and vertical tick
 * layouts whenever the segmented control's selection changes.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    public partial class LinearGaugeTicks : SampleView
    {
        public LinearGaugeTicks()
        {
            this.InitializeComponent();
        }

        private void SegmentedControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 selects the horizontal view and 1 the vertical one. Any other index leaves
            // the current content unchanged, and each switch creates a fresh view instance.
            if (e.NewIndex == 0)
            {
                contentView.Content = new LinearGaugeTicksHorizontal();
            }
            else if (e.NewIndex == 1)
            {
                contentView.Content = new LinearGaugeTicksVertical();
            }
        }
    }
}
