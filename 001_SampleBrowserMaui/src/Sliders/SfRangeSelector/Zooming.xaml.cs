/*
 * Code-behind for a sample view; its constructor only builds the XAML-declared layout.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Sliders.SfRangeSelector
{
    public partial class RangeSelectorZoomingSample : SampleView
    {
        public RangeSelectorZoomingSample()
        {
            // Creates the XAML-declared elements; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
