/*
 * Code-behind for a scheduler sample page derived from SampleView, whose constructor builds the
 * page from its companion XAML.
 */
namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using SampleBrowser.Maui.Base;
    using SampleBrowser.Maui.Base.Converters;
    using Syncfusion.Maui.Scheduler;
    public partial class DateWiseGrouping : SampleView
    {
        public DateWiseGrouping()
        {
            // Loads the XAML markup, so named elements from it can be used only after this call.
            InitializeComponent();
        }
    }
}
