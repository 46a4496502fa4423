using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Chat.SfChat
{
    /// <summary>
    /// Drops the reply being typed when the sample's chat leaves the window, so that no reply
    /// arrives in a conversation that is no longer shown.
    /// </summary>
    public class GettingStartedBehavior : Behavior<SampleView>
    {
        private SampleView? sampleView;

        private global::Syncfusion.Maui.Chat.SfChat? chat;

        /// <summary>
        /// Looks up the sample's chat when the behavior is attached.
        /// </summary>
        /// <param name="bindable">The sample view.</param>
        protected override void OnAttachedTo(SampleView bindable)
        {
            this.sampleView = bindable;
            this.chat = bindable.FindByName<global::Syncfusion.Maui.Chat.SfChat>("sfChat");
            if (this.chat != null)
            {
                this.chat.Unloaded += this.OnChatUnloaded;
            }

            base.OnAttachedTo(bindable);
        }

        /// <summary>
        /// Lets go of the chat when the behavior is detached.
        /// </summary>
        /// <param name="bindable">The sample view.</param>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            if (this.chat != null)
            {
                this.chat.Unloaded -= this.OnChatUnloaded;
            }

            this.chat = null;
            this.sampleView = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnChatUnloaded(object? sender, EventArgs e)
        {
            (this.sampleView?.BindingContext as GettingStartedViewModel)?.StopReplies();
        }
    }
}
