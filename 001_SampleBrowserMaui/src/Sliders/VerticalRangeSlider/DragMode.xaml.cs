/*
 * Builds a sample view whose layout is loaded from its paired XAML markup.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Sliders.VerticalRangeSlider;

public partial class VerticalRangeSliderDragModeSample : SampleView
{
	public VerticalRangeSliderDragModeSample()
	{
		InitializeComponent();
	}
}
