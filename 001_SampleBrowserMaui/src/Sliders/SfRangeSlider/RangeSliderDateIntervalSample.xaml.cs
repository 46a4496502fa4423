/*
 * Sample page code-behind; all of its content comes from its paired XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.SfRangeSlider
{
    public partial class RangeSliderDateIntervalSample : SampleView
    {
        public RangeSliderDateIntervalSample()
        {
            // Loads the XAML-declared controls; without this call the page stays empty.
            this.InitializeComponent();
        }
    }
}
