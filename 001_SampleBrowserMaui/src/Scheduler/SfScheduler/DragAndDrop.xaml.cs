/*
 * Partial page class whose constructor only loads its paired XAML layout.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
	public partial class DragAndDrop : SampleView
	{
        public DragAndDrop()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
