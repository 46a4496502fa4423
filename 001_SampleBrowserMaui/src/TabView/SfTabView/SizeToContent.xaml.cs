/*
 * Code-behind for a sample view whose content is declared in compiled XAML.
 */
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.TabView.SfTabView
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SizeToContent : SampleView
    {
		public SizeToContent()
		{
			// Builds the XAML-declared controls; they don't exist until this runs.
			InitializeComponent();
        }
	}
}
