/*
 * Keeps as fields the controls the view builds in code: the scheduler with its view model and
 * behavior, the AI assist view, an activity indicator, a header border and several buttons.
 */
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// The named elements that <see cref="GettingStarted"/> builds in code.
    /// </summary>
    public partial class GettingStarted
    {
        private SchedulerViewModel viewModel;
        private SfScheduler scheduler;
        private Button close;
        private Button refreshButton;
        private Border headerView;
        private SfAIAssistView aiAssistView;
        private ActivityIndicator Indicator;
        private SfButton aibutton;
        private SchedulerBehavior behavior;
    }
}
