/*
 * Code-behind whose constructor loads this sample page's compiled XAML layout.
 */
namespace SampleBrowser.Maui.Scheduler.SfScheduler;
using Syncfusion.Maui.Scheduler;
using SampleBrowser.Maui.Base;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CalendarType : SampleView
{
    public CalendarType()
    {
        // Builds the XAML-declared controls, so named elements exist only after this call.
        InitializeComponent();
    }
}
