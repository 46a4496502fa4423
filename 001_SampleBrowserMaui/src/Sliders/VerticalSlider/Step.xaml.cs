/*
 * Sample page whose content comes entirely from its paired XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Sliders;
using Colors = Microsoft.Maui.Graphics.Colors;

namespace SampleBrowser.Maui.Sliders.VerticalSlider;

public partial class VerticalSliderStepSample : SampleView
{
	public VerticalSliderStepSample()
	{
		// Builds the controls declared in the XAML; without this call the page shows nothing.
		InitializeComponent();
	}
}
