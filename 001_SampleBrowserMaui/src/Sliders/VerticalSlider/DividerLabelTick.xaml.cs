/*
 * Code-behind for a sample page whose constructor only builds the view from its paired XAML
 * markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.VerticalSlider
{
    public partial class VerticalSliderDividerLabelTickSample : SampleView
    {
        public VerticalSliderDividerLabelTickSample()
        {
            // Generated from the XAML; without this call the page shows none of its declared
            // controls.
            InitializeComponent();
        }
    }
}
