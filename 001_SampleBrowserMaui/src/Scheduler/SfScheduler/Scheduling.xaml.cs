/*
 * Backs a scheduler sample page; its constructor only loads the layout declared in the paired
 * XAML.
 */
using System.Numerics;
using Syncfusion.Maui.Scheduler;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    public partial class Scheduling : SampleView
    {
        public Scheduling()
	    {
		    InitializeComponent();
	    }
    }
}
