/*
 * Code-behind for a sample view; constructing it builds the layout declared in its XAML.
 */
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.SfRangeSlider
{
	public partial class RangeSliderThumbIconCustomizationSample : Base.SampleView
	{

		public RangeSliderThumbIconCustomizationSample()
		{
			InitializeComponent();
		}
	}
}
