/*
 * Code-behind for a sample view whose layout is entirely compiled XAML.
 */
namespace SampleBrowser.Maui.Sliders.SfRangeSlider
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RangeSliderDefaultSample : SampleBrowser.Maui.Base.SampleView
    {
        public RangeSliderDefaultSample()
        {
            // Builds the XAML-declared controls; without this call the view renders empty.
            InitializeComponent();
        }
    }
}
