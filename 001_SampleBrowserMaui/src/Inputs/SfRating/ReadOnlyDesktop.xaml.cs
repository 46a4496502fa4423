/*
 * Sample page code-behind whose only work is building its XAML-declared layout.
 */
using Syncfusion.Maui.Inputs;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Inputs.SfRating
{
    public partial class ReadOnlyDesktop : SampleView
    {
		public ReadOnlyDesktop()
		{
			InitializeComponent();
		}
	}
}
