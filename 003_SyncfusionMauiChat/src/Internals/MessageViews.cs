using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Chat.Internals
{
    /// <summary>
    /// The text of a message from another author.
    /// </summary>
    public class IncomingMessageTextView : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IncomingMessageTextView"/> class.
        /// </summary>
        public IncomingMessageTextView()
        {
            this.TextLabel = new Label { LineBreakMode = LineBreakMode.WordWrap };
            this.TextLabel.SetBinding(Label.TextProperty, nameof(ITextMessage.Text));
            this.Content = this.TextLabel;
        }

        /// <summary>
        /// Gets the label that shows the text.
        /// </summary>
        internal Label TextLabel { get; }

        /// <summary>
        /// Colours the text from the chat's style.
        /// </summary>
        /// <param name="chat">The chat.</param>
        internal virtual void SetStyle(SfChat chat)
        {
            this.TextLabel.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<ChatStyle, Color>(nameof(ChatStyle.IncomingMessageTextColor), style => style.IncomingMessageTextColor, source: chat.ChatStyle));
        }
    }

    /// <summary>
    /// The text of a message from the current user.
    /// </summary>
    public class OutgoingMessageTextView : IncomingMessageTextView
    {
        /// <inheritdoc/>
        internal override void SetStyle(SfChat chat)
        {
            this.TextLabel.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<ChatStyle, Color>(nameof(ChatStyle.OutgoingMessageTextColor), style => style.OutgoingMessageTextColor, source: chat.ChatStyle));
        }
    }

    /// <summary>
    /// A time picker in a message that asks the user for a time.
    /// </summary>
    public class IncomingTimePickerView : ContentView
    {
        private readonly TimePicker timePicker = new TimePicker();

        /// <summary>
        /// Initializes a new instance of the <see cref="IncomingTimePickerView"/> class.
        /// </summary>
        public IncomingTimePickerView()
        {
            this.Content = this.timePicker;
        }

        /// <summary>
        /// Colours the picker from the chat's style.
        /// </summary>
        /// <param name="chat">The chat.</param>
        internal void SetStyle(SfChat chat)
        {
            this.timePicker.SetBinding(TimePicker.TextColorProperty, BindingHelper.CreateBinding<ChatStyle, Color>(nameof(ChatStyle.IncomingMessageTextColor), style => style.IncomingMessageTextColor, source: chat.ChatStyle));
        }
    }

    /// <summary>
    /// The date or time the current user chose, shown as their message.
    /// </summary>
    public class OutgoingDateTimeInputView : OutgoingMessageTextView
    {
    }
}
