/*
 * Sample page derived from SampleView whose constructor only builds its content from the paired
 * XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Sliders;
using SampleBrowser.Maui.Base;
namespace SampleBrowser.Maui.Sliders.VerticalRangeSlider
{
    public partial class VerticalRangeSliderColorCustomizationSample : SampleView
    {
        public VerticalRangeSliderColorCustomizationSample()
        {
            // Creates the XAML-declared elements; anything added later that uses them must come
            // after this call.
            InitializeComponent();
        }
    }
}
