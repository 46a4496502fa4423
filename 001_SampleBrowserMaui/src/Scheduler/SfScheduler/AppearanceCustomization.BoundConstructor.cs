/*
 * Constructs the scheduler appearance sample view by loading its markup-defined layout.
 */
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    public partial class AppearanceCustomization : SampleView
    {        
        public AppearanceCustomization()
        {
            // Named elements from the markup exist only after this call.
            InitializeComponent();
        }
    }
}
