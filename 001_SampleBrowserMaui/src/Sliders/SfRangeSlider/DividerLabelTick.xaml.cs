/*
 * Sample page code-behind whose constructor only loads its XAML-defined layout.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.SfRangeSlider
{
    public partial class RangeSliderDividerLabelTickSample : SampleView
    {
        public RangeSliderDividerLabelTickSample()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
