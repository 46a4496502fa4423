/*
 * Defines the default range selector sample page, whose layout is declared in XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Sliders.SfRangeSelector;

public partial class RangeSelectorDefaultSample : SampleView
{
	public RangeSelectorDefaultSample()
	{
		// Creates the XAML-declared controls, which cannot be used before this call.
		InitializeComponent();
	}
}
