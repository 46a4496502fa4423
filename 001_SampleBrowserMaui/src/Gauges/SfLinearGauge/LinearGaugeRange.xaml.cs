/*
 * Swaps the linear gauge range sample between horizontal and vertical layouts by replacing the
 * content view's content whenever the segmented control's selection changes.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    public partial class LinearGaugeRange : SampleView
    {
        public LinearGaugeRange()
        {
            InitializeComponent();
        }
        private void SegmentedControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any index other than 0 or 1 leaves the current content in place. Each change builds
            // a new view, so state from the previous view is not kept.
            if (e.NewIndex == 0)
            {
                this.contentView.Content = new LinearGaugeRangeHorizontal();
            }
            else if (e.NewIndex == 1)
            {
                this.contentView.Content = new LinearGaugeRangeVertical();
            }
        }
    }
}
