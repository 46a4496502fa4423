using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Joins the smart scheduler sample's buttons to its state: the AI button opens the assistant
    /// with its header, the close button hides them, and the refresh button clears the conversation.
    /// The buttons are found by their style ids.
    /// </summary>
    public class SchedulerBehavior : Behavior<SampleView>
    {
        private SampleView? sample;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.sample = bindable;
            this.Find<SfButton>("aibutton").Command = new Command(() => this.Show(true));
            this.Find<Button>("close").Clicked += this.OnCloseClicked;
            this.Find<Button>("refreshButton").Clicked += this.OnRefreshClicked;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            base.OnDetachingFrom(bindable);
            this.Find<SfButton>("aibutton").Command = null;
            this.Find<Button>("close").Clicked -= this.OnCloseClicked;
            this.Find<Button>("refreshButton").Clicked -= this.OnRefreshClicked;
            this.sample = null;
        }

        private T Find<T>(string styleId)
            where T : Element
        {
            return this.sample!.GetVisualTreeDescendants().OfType<T>().First(element => element.StyleId == styleId);
        }

        private void Show(bool show)
        {
            ((SchedulerViewModel)this.sample!.BindingContext).ShowAssistView = show;
            this.Find<Border>("headerView").IsVisible = show;
        }

        private void OnCloseClicked(object? sender, EventArgs e)
        {
            this.Show(false);
        }

        private void OnRefreshClicked(object? sender, EventArgs e)
        {
            ((SchedulerViewModel)this.sample!.BindingContext).Messages.Clear();
        }
    }
}
