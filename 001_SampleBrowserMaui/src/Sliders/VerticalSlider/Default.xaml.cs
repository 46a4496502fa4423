/*
 * Sample view whose constructor only builds the content declared in its XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;
namespace SampleBrowser.Maui.Sliders.VerticalSlider
{
    public partial class VerticalSliderDefaultSample : SampleView
    {

        public VerticalSliderDefaultSample()
        {
            // XAML-declared controls exist only after this call.
            InitializeComponent();
        }
    }
}
