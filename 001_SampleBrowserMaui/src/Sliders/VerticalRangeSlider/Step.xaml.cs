/*
 * A sample page whose whole interface comes from its paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.VerticalRangeSlider;

public partial class VerticalRangeSliderStepSample : SampleView
{
    public VerticalRangeSliderStepSample()
    {
        // Builds the controls declared in the XAML, so it must run first.
        InitializeComponent();
    }
}
