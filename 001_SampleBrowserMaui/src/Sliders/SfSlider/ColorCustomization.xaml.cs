/*
 * A sample page with no logic of its own; InitializeComponent builds the XAML-defined content.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Sliders.SfSlider
{
    public partial class SliderColorCustomizationSample : SampleView
    {
        public SliderColorCustomizationSample()
        {
            InitializeComponent();
        }
    }
}
