using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Chat.Helpers;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Chat.Internals
{
    /// <summary>
    /// The template of a message from another author: the author's name, the bubble that holds the
    /// message's view, the message's time (and, for the current user's message, its delivery
    /// state) and the message's suggestions.
    /// </summary>
    public class BaseMessageTemplate : Grid
    {
        /// <summary>
        /// The bubble that holds the message's view.
        /// </summary>
        internal readonly SfBorder actualMessageBorder;

        /// <summary>
        /// The author's name.
        /// </summary>
        private readonly Label authorLabel;

        /// <summary>
        /// The message's time.
        /// </summary>
        private readonly Label timestampLabel;

        /// <summary>
        /// The delivery state of the current user's message.
        /// </summary>
        private readonly Label deliveryStateLabel;

        /// <summary>
        /// The message's suggestions.
        /// </summary>
        private readonly SfChipGroup suggestionsView;

        /// <summary>
        /// The view of the message inside the bubble.
        /// </summary>
        private ContentView? actualMessageView;

        /// <summary>
        /// The chat the message is shown in.
        /// </summary>
        private SfChat chat = null!;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseMessageTemplate"/> class.
        /// </summary>
        public BaseMessageTemplate()
        {
            this.Resources.Add(nameof(TextMessageViewVisibilityConverter), new TextMessageViewVisibilityConverter());
            this.Padding = new Thickness(16, 4);
            this.RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto));
            this.authorLabel = new Label { FontSize = 12 };
            this.authorLabel.SetBinding(Label.TextProperty, "Author.Name");
            this.actualMessageBorder = new SfBorder { StrokeThickness = 0, Stroke = Colors.Transparent, Padding = new Thickness(12, 8) };
            this.timestampLabel = new Label { FontSize = 10 };
            this.timestampLabel.SetBinding(Label.TextProperty, new Binding(nameof(IMessage.DateTime), stringFormat: "{0:t}"));
            this.deliveryStateLabel = new Label { FontSize = 10 };
            this.deliveryStateLabel.SetBinding(Label.TextProperty, new Binding(nameof(MessageBase.DeliveryState), converter: new DeliveryStateTextConverter()));
            this.suggestionsView = new SfChipGroup { ChipType = SfChipsType.Action, DisplayMemberPath = nameof(ChatSuggestion.Text) };
            this.suggestionsView.SetBinding(SfChipGroup.ItemsSourceProperty, "Suggestions.Items");
            this.suggestionsView.ChipClicked += this.OnSuggestionClicked;
            this.Add(this.authorLabel, 0, 0);
            this.Add(this.actualMessageBorder, 0, 1);
            this.Add(new HorizontalStackLayout { Spacing = 4, Children = { this.timestampLabel, this.deliveryStateLabel } }, 0, 2);
            this.Add(this.suggestionsView, 0, 3);
            this.ActualMessageView = new ContentView { Content = new IncomingMessageTextView() };
        }

        /// <summary>
        /// Sets the view of the message inside the bubble.
        /// </summary>
        public ContentView ActualMessageView
        {
            set
            {
                this.actualMessageView = value;
                this.actualMessageBorder.Content = value;
            }
        }

        /// <summary>
        /// Gets or sets the chat the message is shown in; setting it styles the template.
        /// </summary>
        internal SfChat Chat
        {
            get => this.chat;
            set
            {
                this.chat = value;
                this.SetStyle();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the template shows the current user's messages.
        /// </summary>
        internal virtual bool IsOutgoing => false;

        /// <summary>
        /// Styles the template from its chat: the bubble's shape and background, and which parts are shown.
        /// </summary>
        protected virtual void SetStyle()
        {
            this.HorizontalOptions = this.IsOutgoing ? LayoutOptions.End : LayoutOptions.Start;
            this.authorLabel.IsVisible = !this.IsOutgoing;
            this.timestampLabel.IsVisible = this.IsOutgoing ? this.Chat.ShowOutgoingMessageTimestamp : this.Chat.ShowIncomingMessageTimestamp;
            this.deliveryStateLabel.IsVisible = this.IsOutgoing && this.Chat.ShowDeliveryState;
            this.actualMessageBorder.StrokeShape = new RoundRectangle { CornerRadius = SfChatHelpers.GetBorderShape(this.Chat, this.IsOutgoing ? "Outgoing" : "Incoming", 8) };
            this.actualMessageBorder.SetBinding(Border.BackgroundProperty, this.IsOutgoing
                ? BindingHelper.CreateBinding<ChatStyle, Brush>(nameof(ChatStyle.OutgoingMessageBackground), style => style.OutgoingMessageBackground, source: this.Chat.ChatStyle)
                : BindingHelper.CreateBinding<ChatStyle, Brush>(nameof(ChatStyle.IncomingMessageBackground), style => style.IncomingMessageBackground, source: this.Chat.ChatStyle));
            (this.actualMessageView?.Content as IncomingMessageTextView)?.SetStyle(this.Chat);
        }

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Suggestions show while the message has some, until one is chosen from a message that
            // hides them after selection.
            var message = this.BindingContext as MessageBase;
            this.suggestionsView.IsVisible = message?.Suggestions?.Items?.Count > 0 && !message.IsSuggestionViewHiddenAfterSelection;
        }

        private void OnSuggestionClicked(object? sender, EventArgs e)
        {
            if (sender is SfChip chip)
            {
                this.Chat?.OnSuggestionTapped(this.BindingContext as MessageBase, chip.BindingContext);
            }
        }
    }

    /// <summary>
    /// The template of a message from the current user: the bubble that holds the message's view,
    /// the message's time and the message's suggestions.
    /// </summary>
    public class OutgoingMessageTemplate : BaseMessageTemplate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutgoingMessageTemplate"/> class.
        /// </summary>
        public OutgoingMessageTemplate()
        {
            this.OutgoingActualMessageView = new ContentView { Content = new OutgoingMessageTextView() };
        }

        /// <summary>
        /// Sets the view of the message inside the bubble.
        /// </summary>
        public ContentView OutgoingActualMessageView
        {
            set
            {
                this.ActualMessageView = value;
            }
        }

        /// <inheritdoc/>
        internal override bool IsOutgoing => true;
    }

    /// <summary>
    /// Picks the template of a message by whether the current user wrote it.
    /// </summary>
    internal sealed class MessageTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate incomingTemplate;

        private readonly DataTemplate outgoingTemplate;

        private readonly SfChat chat;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageTemplateSelector"/> class.
        /// </summary>
        /// <param name="chat">The chat whose messages are shown.</param>
        internal MessageTemplateSelector(SfChat chat)
        {
            this.chat = chat;
            this.incomingTemplate = new DataTemplate(() => new BaseMessageTemplate { Chat = chat });
            this.outgoingTemplate = new DataTemplate(() => new OutgoingMessageTemplate { Chat = chat });
        }

        /// <inheritdoc/>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return item is IMessage message && message.Author != null && message.Author == this.chat.CurrentUser ? this.outgoingTemplate : this.incomingTemplate;
        }
    }
}
