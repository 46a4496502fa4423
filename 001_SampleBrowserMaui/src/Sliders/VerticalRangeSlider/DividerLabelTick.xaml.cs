/*
 * Code-behind for a sample view whose whole layout is declared in paired XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.VerticalRangeSlider
{
	public partial class VerticalRangeSliderDividerLabelTickSample : SampleView
	{
		public VerticalRangeSliderDividerLabelTickSample()
		{
			// Builds the markup-defined controls; nothing else is set up in code.
			InitializeComponent();
		}
	}
}
