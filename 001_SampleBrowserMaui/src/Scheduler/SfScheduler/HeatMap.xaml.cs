/*
 * Code-behind for a sample page whose constructor only loads its XAML-declared layout.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Scheduler.SfScheduler;

public partial class HeatMap : SampleView
{
    public HeatMap()
    {
        InitializeComponent();
    }
}
