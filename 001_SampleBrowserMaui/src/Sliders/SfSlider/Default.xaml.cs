/*
 * Code-behind for a slider sample page whose content is declared in XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.SfSlider
{
    public partial class SliderDefaultSample : SampleView
    {
        public SliderDefaultSample()
        {
            // Loads the page's XAML markup into this view.
            InitializeComponent();
        }
    }
}
