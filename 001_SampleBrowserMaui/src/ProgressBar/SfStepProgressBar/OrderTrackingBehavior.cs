using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.ProgressBar.SfStepProgressBar
{
    /// <summary>
    /// Joins the order tracking view's "Show ToolTip" switch to its step progress bar: the bar
    /// shows its steps' tooltips while the switch is on. The controls are found by their x:Name,
    /// "showToolTipSwitch" and "stepProgress".
    /// </summary>
    public class OrderTrackingBehavior : Behavior<SampleView>
    {
        private SfSwitch? showToolTipSwitch;

        private Syncfusion.Maui.ProgressBar.SfStepProgressBar? stepProgress;

        /// <summary>
        /// Hooks the switch of the view the behavior is attached to.
        /// </summary>
        /// <param name="bindable">The order tracking view.</param>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.showToolTipSwitch = bindable.FindByName<SfSwitch>("showToolTipSwitch");
            this.stepProgress = bindable.FindByName<Syncfusion.Maui.ProgressBar.SfStepProgressBar>("stepProgress");
            this.showToolTipSwitch.StateChanged += this.OnShowToolTipStateChanged;
        }

        /// <summary>
        /// Unhooks the switch.
        /// </summary>
        /// <param name="bindable">The order tracking view.</param>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.showToolTipSwitch!.StateChanged -= this.OnShowToolTipStateChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnShowToolTipStateChanged(object? sender, SwitchStateChangedEventArgs e)
        {
            this.stepProgress!.ShowToolTip = e.NewValue;
        }
    }
}
