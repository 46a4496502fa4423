/*
 * Sample view whose constructor builds its markup-declared controls through InitializeComponent.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Scheduler.SfScheduler;

public partial class AppearanceCustomization : SampleView
{
    public AppearanceCustomization()
    {
        InitializeComponent();
    }
}
