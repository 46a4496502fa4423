/*
 * Builds a scheduler sample page whose layout and content are defined in its paired XAML markup.
 */
#nullable disable warnings
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Converters;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
	public partial class ResourceView : SampleView
	{
		public ResourceView()
		{
			// Elements named in the XAML stay null until this call completes.
			InitializeComponent();
		}
	}
}
