/*
 * Sample view whose constructor only loads its XAML-defined content through InitializeComponent.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.SfSlider;

public partial class SliderStepSample : SampleView
{
    public SliderStepSample()
    {
        InitializeComponent();
    }
}
