/*
 * Sample view whose content and behavior come entirely from its XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    public partial class RecursiveAppointments : SampleView
    {
        public RecursiveAppointments()
        {
            // Loads the XAML-declared controls; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
