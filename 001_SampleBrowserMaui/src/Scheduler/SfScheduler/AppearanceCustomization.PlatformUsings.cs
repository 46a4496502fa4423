using Syncfusion.Maui.Scheduler;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.Handlers.Internals;
#if __IOS__
using UIKit;
#endif
#if __MACCATALYST__
using UIKit;
#endif

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    public partial class AppearanceCustomization : SampleView
    {
    }
}
