/*
 * Code-behind for a sample view whose constructor only loads its markup-declared content.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Sliders;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Sliders.VerticalRangeSlider
{
    public partial class VerticalRangeSliderDefaultSample : SampleView
    {
        public VerticalRangeSliderDefaultSample()
        {
            // Builds the markup controls; named elements are null until this call runs.
            InitializeComponent();
        }
    }
}
