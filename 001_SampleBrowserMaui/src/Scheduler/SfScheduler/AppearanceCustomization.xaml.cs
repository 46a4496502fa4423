using System.CodeDom.Compiler;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Scheduler;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Scheduler.SfScheduler;

[XamlFilePath("Samples/Scheduler/AppearanceCustomization/View/AppearanceCustomization.xaml")]
public partial class AppearanceCustomization : SampleView
{
    [GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
    private Syncfusion.Maui.Scheduler.SfScheduler Scheduler;

	public AppearanceCustomization()
	{
		InitializeComponent();
	}
}
