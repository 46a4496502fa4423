using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    /// <summary>
    /// Keeps the header in the middle of the sample while the conversation is empty, and at the
    /// top once it has begun.
    /// </summary>
    public class SfAssistViewHeaderBehavior : Behavior<SampleView>
    {
        /// <summary>
        /// Gets the height of the header: its icon, title and a row of topics.
        /// </summary>
        protected virtual double HeaderHeight => 320;

        private SampleView? sampleView;

        /// <summary>
        /// Follows the sample's size and conversation when the behavior is attached.
        /// </summary>
        /// <param name="bindable">The sample view.</param>
        protected override void OnAttachedTo(SampleView bindable)
        {
            this.sampleView = bindable;
            bindable.SizeChanged += this.OnChanged;
            if (bindable.BindingContext is GettingStartedViewModel viewModel)
            {
                viewModel.Messages.CollectionChanged += this.OnChanged;
            }

            base.OnAttachedTo(bindable);
        }

        /// <summary>
        /// Stops following the sample when the behavior is detached.
        /// </summary>
        /// <param name="bindable">The sample view.</param>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            bindable.SizeChanged -= this.OnChanged;
            if (bindable.BindingContext is GettingStartedViewModel viewModel)
            {
                viewModel.Messages.CollectionChanged -= this.OnChanged;
            }

            this.sampleView = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnChanged(object? sender, EventArgs e)
        {
            if (this.sampleView?.BindingContext is GettingStartedViewModel viewModel)
            {
                var top = viewModel.Messages.Count == 0 ? Math.Max(0, (this.sampleView.Height - this.HeaderHeight) / 2) : 0;
                viewModel.HeaderPadding = new Thickness(0, top, 0, 0);
            }
        }
    }
}
