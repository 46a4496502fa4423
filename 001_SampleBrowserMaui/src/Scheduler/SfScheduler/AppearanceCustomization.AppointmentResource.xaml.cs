/*
 * Sample view whose constructor only builds its content from the paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
	public partial class AppearanceCustomization : SampleView
	{
	    public AppearanceCustomization ()
		{
		    // Generated call that creates the XAML-declared elements; nothing on the page exists
		    // before it.
		    this.InitializeComponent();
		}
	}
}
