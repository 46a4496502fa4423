using Microsoft.Maui;
using Microsoft.Maui.Controls;

using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Scheduler;

using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// A scheduler control supports different types of view without navigating to another page.
    /// </summary>
    /// <remarks>This is the sample class where the Scheduler is added in Getting started</remarks>
    public partial class GettingStarted : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GettingStarted"/> class.
        /// </summary>
        public GettingStarted()
        {
            // Builds the page from XAML; the scheduler's own view model and behavior, plus the
            // page's GettingStartedBehavior, are all created there, so nothing else needs wiring
            // here.
            InitializeComponent();
        }
    }
}
