/*
 * Sample view whose constructor only builds the layout declared in its paired XAML file.
 */
#nullable disable

using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Sliders.VerticalSlider;

public partial class VerticalSliderTooltipPositionSample : SampleView
{
	public VerticalSliderTooltipPositionSample()
	{
		InitializeComponent();
	}
}
