/*
 * Sample page whose constructor only loads the controls declared in its paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    public partial class LoadOnDemand : SampleView
    {
        public LoadOnDemand()
        {
            InitializeComponent();
        }
    }
}
