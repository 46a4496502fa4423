/*
 * Sample view whose whole layout comes from its paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.VerticalRangeSlider
{
    public partial class VerticalRangeSliderThumbIconCustomizationSample : SampleView
    {
        public VerticalRangeSliderThumbIconCustomizationSample()
        {
            // Builds the XAML-declared controls; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
