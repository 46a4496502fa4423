/*
 * Shows a linear gauge shape pointer demo whose content switches between horizontal and vertical
 * layouts when the segmented control's selection changes.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    public partial class LinearGaugeShapePointer : SampleView
    {
        public LinearGaugeShapePointer()
        {
			InitializeComponent();
		}
        private void SegmentedControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only indices 0 and 1 are handled; any other index leaves the current content in
            // place.
            switch (e.NewIndex)
            {
                case 0:
                    // Builds a new view on each selection, so the previous view's state is not
                    // kept.
                    contentView.Content = new LinearGaugeShapePointerHorizontal();
                    break;
                case 1:
                    contentView.Content = new LinearGaugeShapePointerVertical();
                    break;
            }
        }
    }
}
