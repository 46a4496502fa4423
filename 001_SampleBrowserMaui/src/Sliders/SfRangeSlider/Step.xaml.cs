/*
 * Code-behind for a sample page whose constructor builds its layout from the paired XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.SfRangeSlider
{
    public partial class RangeSliderStepSample : SampleView
    {
        public RangeSliderStepSample()
        {
            // Creates the XAML-declared elements; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
