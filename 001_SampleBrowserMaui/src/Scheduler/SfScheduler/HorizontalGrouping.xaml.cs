/*
 * Code-behind for a SampleView whose constructor only loads the layout declared in its XAML
 * markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    public partial class HorizontalGrouping : SampleView
    {
        public HorizontalGrouping()
        {
            InitializeComponent();
        }
    }
}
