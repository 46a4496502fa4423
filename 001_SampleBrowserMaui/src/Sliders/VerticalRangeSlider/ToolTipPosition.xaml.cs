/*
 * Sample view code-behind whose constructor just loads its XAML layout.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.VerticalRangeSlider;

public partial class VerticalRangeSliderTooltipPositionSample : SampleView
{
	public VerticalRangeSliderTooltipPositionSample()
	{
		// Builds the controls declared in the paired XAML.
		InitializeComponent();
	}
}
