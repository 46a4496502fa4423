using System.Collections.Specialized;
using System.Windows.Input;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.DataSource.Extensions;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A conversation: the messages with their authors, a typing indicator, older messages loaded
    /// on demand, and a footer in which the current user types and sends messages.
    /// </summary>
    public class SfChat : SfView
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="Messages"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MessagesProperty =
            BindableProperty.Create(nameof(Messages), typeof(IList<object>), typeof(SfChat), null, propertyChanged: OnMessagesChanged);

        /// <summary>
        /// Identifies the <see cref="CurrentUser"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CurrentUserProperty =
            BindableProperty.Create(nameof(CurrentUser), typeof(Author), typeof(SfChat), null, propertyChanged: OnMessageViewsChanged);

        /// <summary>
        /// Identifies the <see cref="TypingIndicator"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TypingIndicatorProperty =
            BindableProperty.Create(nameof(TypingIndicator), typeof(ChatTypingIndicator), typeof(SfChat), null);

        /// <summary>
        /// Identifies the <see cref="ShowTypingIndicator"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowTypingIndicatorProperty =
            BindableProperty.Create(nameof(ShowTypingIndicator), typeof(bool), typeof(SfChat), false);

        /// <summary>
        /// Identifies the <see cref="ShowTimeBreak"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowTimeBreakProperty =
            BindableProperty.Create(nameof(ShowTimeBreak), typeof(bool), typeof(SfChat), false, propertyChanged: OnShowTimeBreakChanged);

        /// <summary>
        /// Identifies the <see cref="StickyTimeBreak"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StickyTimeBreakProperty =
            BindableProperty.Create(nameof(StickyTimeBreak), typeof(bool), typeof(SfChat), true);

        /// <summary>
        /// Identifies the <see cref="ShowDeliveryState"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowDeliveryStateProperty =
            BindableProperty.Create(nameof(ShowDeliveryState), typeof(bool), typeof(SfChat), false, propertyChanged: OnMessageViewsChanged);

        /// <summary>
        /// Identifies the <see cref="ShowScrollToBottomButton"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowScrollToBottomButtonProperty =
            BindableProperty.Create(nameof(ShowScrollToBottomButton), typeof(bool), typeof(SfChat), false);

        /// <summary>
        /// Identifies the <see cref="ScrollToBottomButtonTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ScrollToBottomButtonTemplateProperty =
            BindableProperty.Create(nameof(ScrollToBottomButtonTemplate), typeof(DataTemplate), typeof(SfChat), null);

        /// <summary>
        /// Identifies the <see cref="SendMessageCommand"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SendMessageCommandProperty =
            BindableProperty.Create(nameof(SendMessageCommand), typeof(ICommand), typeof(SfChat), null);

        /// <summary>
        /// Identifies the <see cref="LoadMoreCommand"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LoadMoreCommandProperty =
            BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(SfChat), null, propertyChanged: OnLoadMoreCommandChanged);

        /// <summary>
        /// Identifies the <see cref="LoadMoreCommandParameter"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LoadMoreCommandParameterProperty =
            BindableProperty.Create(nameof(LoadMoreCommandParameter), typeof(object), typeof(SfChat), null, propertyChanged: OnLoadMoreChanged);

        /// <summary>
        /// Identifies the <see cref="IsLazyLoading"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsLazyLoadingProperty =
            BindableProperty.Create(nameof(IsLazyLoading), typeof(bool), typeof(SfChat), false, propertyChanged: OnLoadMoreChanged);

        /// <summary>
        /// Identifies the <see cref="LoadMoreBehavior"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LoadMoreBehaviorProperty =
            BindableProperty.Create(nameof(LoadMoreBehavior), typeof(LoadMoreOption), typeof(SfChat), LoadMoreOption.Manual, propertyChanged: OnLoadMoreChanged);

        /// <summary>
        /// Identifies the <see cref="ShowOutgoingMessageTimestamp"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowOutgoingMessageTimestampProperty =
            BindableProperty.Create(nameof(ShowOutgoingMessageTimestamp), typeof(bool), typeof(SfChat), true, propertyChanged: OnMessageViewsChanged);

        /// <summary>
        /// Identifies the <see cref="ShowIncomingMessageTimestamp"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowIncomingMessageTimestampProperty =
            BindableProperty.Create(nameof(ShowIncomingMessageTimestamp), typeof(bool), typeof(SfChat), true, propertyChanged: OnMessageViewsChanged);

        /// <summary>
        /// Identifies the <see cref="AllowMultilineInput"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AllowMultilineInputProperty =
            BindableProperty.Create(nameof(AllowMultilineInput), typeof(bool), typeof(SfChat), false);

        /// <summary>
        /// Identifies the <see cref="MessageSpacing"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MessageSpacingProperty =
            BindableProperty.Create(nameof(MessageSpacing), typeof(double), typeof(SfChat), 8d);

        /// <summary>
        /// Identifies the <see cref="MessageShape"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MessageShapeProperty =
            BindableProperty.Create(nameof(MessageShape), typeof(MessageShape), typeof(SfChat), MessageShape.RoundedRectangle, propertyChanged: OnMessageViewsChanged);

        #endregion

        #region Fields

        /// <summary>
        /// The button that asks for older messages, shown in manual load more mode.
        /// </summary>
        private readonly Button loadMoreButton;

        /// <summary>
        /// Shown while older messages are loading.
        /// </summary>
        private readonly ActivityIndicator loadMoreIndicator;

        /// <summary>
        /// The typing indicator: the typing authors' avatars and the indicator's text.
        /// </summary>
        private readonly View typingIndicatorView;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SfChat"/> class.
        /// </summary>
        public SfChat()
        {
            LicenseHelper.ValidateLicense(this, false);
            this.ChatStyle = new ChatStyle();
            this.ChatListView = new SfListView();
            this.ChatListView.ItemTemplate = new MessageTemplateSelector(this);
            this.ChatListView.GroupHeaderTemplate = CreateTimeBreakTemplate();
            this.ChatListView.ItemTapped += (sender, e) => this.RaiseMessageTapped(e.DataItem!, e.Position);
            this.ChatListView.ItemLongPress += (sender, e) => this.RaiseMessageLongPressed(e.DataItem!, e.Position);

            this.loadMoreButton = new Button { Text = "Load more", HorizontalOptions = LayoutOptions.Center, IsVisible = false };
            this.loadMoreButton.Clicked += (sender, e) => this.LoadMore();
            this.loadMoreIndicator = new ActivityIndicator { HorizontalOptions = LayoutOptions.Center };
            this.loadMoreIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(this.IsLazyLoading), source: this));
            this.loadMoreIndicator.SetBinding(IsVisibleProperty, new Binding(nameof(this.IsLazyLoading), source: this));
            this.typingIndicatorView = this.CreateTypingIndicatorView();

            View? footer = this.CreateChatFooterView();
            this.FooterView = footer as ChatFooterView;
            this.ChatInputView = new Grid();
            if (footer != null)
            {
                this.ChatInputView.Children.Add(footer);
            }

            var root = new Grid { RowDefinitions = { new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) } };
            root.Add(this.CreateMainContent(), 0, 0);
            root.Add(this.ChatInputView, 0, 1);
            this.Children.Add(root);
            this.Loaded += (sender, e) => this.LoadMoreIfTopReached();
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the current user sends a message. A handler that sets
        /// <see cref="SendMessageEventArgs.Handled"/> keeps the message out of <see cref="Messages"/>.
        /// </summary>
        public event EventHandler<SendMessageEventArgs>? SendMessage;

        /// <summary>
        /// Occurs when a suggestion of a message is chosen.
        /// </summary>
        public event EventHandler<SuggestionItemSelectedEventArgs>? SuggestionItemSelected;

        /// <summary>
        /// Occurs when a message is tapped.
        /// </summary>
        public event EventHandler<MessageTappedEventArgs>? MessageTapped;

        /// <summary>
        /// Occurs when a message is long pressed.
        /// </summary>
        public event EventHandler<MessageLongPressedEventArgs>? MessageLongPressed;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the messages of the conversation, oldest first.
        /// </summary>
        public IList<object> Messages
        {
            get { return (IList<object>)GetValue(MessagesProperty); }
            set { SetValue(MessagesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the user who sends messages from this chat; their messages show as outgoing.
        /// </summary>
        public Author CurrentUser
        {
            get { return (Author)GetValue(CurrentUserProperty); }
            set { SetValue(CurrentUserProperty, value); }
        }

        /// <summary>
        /// Gets or sets who is typing and the text shown for it.
        /// </summary>
        public ChatTypingIndicator TypingIndicator
        {
            get { return (ChatTypingIndicator)GetValue(TypingIndicatorProperty); }
            set { SetValue(TypingIndicatorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the typing indicator is shown.
        /// </summary>
        public bool ShowTypingIndicator
        {
            get { return (bool)GetValue(ShowTypingIndicatorProperty); }
            set { SetValue(ShowTypingIndicatorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether messages are grouped under their dates: a
        /// break with the day shows before the first message of each day.
        /// </summary>
        public bool ShowTimeBreak
        {
            get { return (bool)GetValue(ShowTimeBreakProperty); }
            set { SetValue(ShowTimeBreakProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current date stays at the top while scrolling.
        /// </summary>
        public bool StickyTimeBreak
        {
            get { return (bool)GetValue(StickyTimeBreakProperty); }
            set { SetValue(StickyTimeBreakProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the delivery state of outgoing messages is shown.
        /// </summary>
        public bool ShowDeliveryState
        {
            get { return (bool)GetValue(ShowDeliveryStateProperty); }
            set { SetValue(ShowDeliveryStateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a button that scrolls to the newest message is
        /// shown while the newest message is out of sight.
        /// </summary>
        public bool ShowScrollToBottomButton
        {
            get { return (bool)GetValue(ShowScrollToBottomButtonProperty); }
            set { SetValue(ShowScrollToBottomButtonProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template of the scroll to bottom button.
        /// </summary>
        public DataTemplate ScrollToBottomButtonTemplate
        {
            get { return (DataTemplate)GetValue(ScrollToBottomButtonTemplateProperty); }
            set { SetValue(ScrollToBottomButtonTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command run when the current user sends a message; its parameter is
        /// the <see cref="SendMessageEventArgs"/>.
        /// </summary>
        public ICommand SendMessageCommand
        {
            get { return (ICommand)GetValue(SendMessageCommandProperty); }
            set { SetValue(SendMessageCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command that loads older messages.
        /// </summary>
        public ICommand LoadMoreCommand
        {
            get { return (ICommand)GetValue(LoadMoreCommandProperty); }
            set { SetValue(LoadMoreCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the parameter of <see cref="LoadMoreCommand"/>.
        /// </summary>
        public object LoadMoreCommandParameter
        {
            get { return GetValue(LoadMoreCommandParameterProperty); }
            set { SetValue(LoadMoreCommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether older messages are loading.
        /// </summary>
        public bool IsLazyLoading
        {
            get { return (bool)GetValue(IsLazyLoadingProperty); }
            set { SetValue(IsLazyLoadingProperty, value); }
        }

        /// <summary>
        /// Gets or sets how older messages are asked for.
        /// </summary>
        public LoadMoreOption LoadMoreBehavior
        {
            get { return (LoadMoreOption)GetValue(LoadMoreBehaviorProperty); }
            set { SetValue(LoadMoreBehaviorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the time of outgoing messages is shown.
        /// </summary>
        public bool ShowOutgoingMessageTimestamp
        {
            get { return (bool)GetValue(ShowOutgoingMessageTimestampProperty); }
            set { SetValue(ShowOutgoingMessageTimestampProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the time of incoming messages is shown.
        /// </summary>
        public bool ShowIncomingMessageTimestamp
        {
            get { return (bool)GetValue(ShowIncomingMessageTimestampProperty); }
            set { SetValue(ShowIncomingMessageTimestampProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a message can span several lines as it is typed.
        /// </summary>
        public bool AllowMultilineInput
        {
            get { return (bool)GetValue(AllowMultilineInputProperty); }
            set { SetValue(AllowMultilineInputProperty, value); }
        }

        /// <summary>
        /// Gets or sets the space between messages.
        /// </summary>
        public double MessageSpacing
        {
            get { return (double)GetValue(MessageSpacingProperty); }
            set { SetValue(MessageSpacingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the shape of the messages' bubbles.
        /// </summary>
        public MessageShape MessageShape
        {
            get { return (MessageShape)GetValue(MessageShapeProperty); }
            set { SetValue(MessageShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the colours of the messages.
        /// </summary>
        public ChatStyle ChatStyle { get; set; }

        #endregion

        #region Internal properties

        /// <summary>
        /// Gets the list that shows the messages.
        /// </summary>
        internal SfListView ChatListView { get; }

        /// <summary>
        /// Gets the footer in which messages are typed and sent.
        /// </summary>
        internal ChatFooterView? FooterView { get; }

        /// <summary>
        /// Gets the grid that holds the footer.
        /// </summary>
        internal Grid ChatInputView { get; }

        /// <summary>
        /// Gets the editor in which messages are typed.
        /// </summary>
        internal ChatEditorView? Editor => this.FooterView?.TypingArea;

        /// <summary>
        /// Gets or sets a value indicating whether focus is to return to the editor, as after a
        /// message is sent.
        /// </summary>
        internal bool ShouldRetainFocusInEditor { get; set; }

        /// <summary>
        /// Gets a value indicating whether the chat is loaded in a window.
        /// </summary>
        internal virtual bool IsViewLoaded => this.IsLoaded;

        #endregion

        #region Internal methods

        /// <summary>
        /// Creates the footer in which messages are typed and sent.
        /// </summary>
        /// <returns>The footer.</returns>
        internal virtual View? CreateChatFooterView()
        {
            var footer = new ChatFooterView(this);
            footer.CreateDefaultView();
            footer.SetStyle();
            return footer;
        }

        /// <summary>
        /// Creates the part above the footer: the messages, the load more button and the typing
        /// indicator.
        /// </summary>
        /// <returns>The view.</returns>
        internal virtual View CreateMainContent()
        {
            return this.SetupChatListView();
        }

        /// <summary>
        /// Lays out the load more button, the messages and the typing indicator.
        /// </summary>
        /// <returns>The grid that holds them.</returns>
        internal View SetupChatListView()
        {
            var grid = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) } };
            grid.Add(new VerticalStackLayout { this.loadMoreButton, this.loadMoreIndicator }, 0, 0);
            grid.Add(this.ChatListView, 0, 1);
            grid.Add(this.typingIndicatorView, 0, 2);
            return grid;
        }

        /// <summary>
        /// Raises <see cref="MessageTapped"/> for a tapped message.
        /// </summary>
        /// <param name="item">The message.</param>
        /// <param name="point">Where it was tapped.</param>
        internal virtual void RaiseMessageTapped(object item, Point point)
        {
            this.MessageTapped?.Invoke(this, new MessageTappedEventArgs(item as IMessage, point));
        }

        /// <summary>
        /// Raises <see cref="MessageLongPressed"/> for a long pressed message.
        /// </summary>
        /// <param name="item">The message.</param>
        /// <param name="point">Where it was pressed.</param>
        internal virtual void RaiseMessageLongPressed(object item, Point point)
        {
            this.MessageLongPressed?.Invoke(this, new MessageLongPressedEventArgs(item as IMessage, point));
        }

        /// <summary>
        /// Sends a text typed by the current user as a message: raises <see cref="SendMessage"/>
        /// and runs <see cref="SendMessageCommand"/>, then adds the message to <see cref="Messages"/>
        /// unless a handler did. A blank text sends nothing.
        /// </summary>
        /// <param name="result">The typed text.</param>
        /// <param name="prompt">Not used by the chat itself.</param>
        /// <returns>Whether a message was sent, so that the editor is cleared.</returns>
        internal virtual bool RaiseSendButtonCommand(string result, string? prompt = null)
        {
            if (string.IsNullOrWhiteSpace(result))
            {
                return false;
            }

            var args = new SendMessageEventArgs { Message = new TextMessage { Author = this.CurrentUser, Text = result } };
            this.SendMessage?.Invoke(this, args);
            if (this.SendMessageCommand != null && this.SendMessageCommand.CanExecute(args))
            {
                this.SendMessageCommand.Execute(args);
            }

            if (!args.Handled)
            {
                this.Messages?.Add(args.Message);
            }

            this.ShouldRetainFocusInEditor = true;
            return true;
        }

        /// <summary>
        /// Handles a chosen suggestion of a message: raises <see cref="SuggestionItemSelected"/>,
        /// hides the message's suggestions if the handler lets it, and sends the suggestion's text
        /// unless the handler cancels that.
        /// </summary>
        /// <param name="message">The message the suggestion was offered with.</param>
        /// <param name="suggestion">The suggestion.</param>
        internal void OnSuggestionTapped(MessageBase? message, object? suggestion)
        {
            var args = new SuggestionItemSelectedEventArgs
            {
                SelectedItem = suggestion,
                Message = message,
                SuggestionType = SuggestionType.MessageSuggestion,
                HideAfterSelection = message?.HideAfterSelection ?? true,
            };
            this.SuggestionItemSelected?.Invoke(this, args);
            if (message != null && args.HideAfterSelection)
            {
                message.IsSuggestionViewHiddenAfterSelection = true;
                var index = this.ChatListView.DataSource.DisplayItems.IndexOf(message);
                this.ChatListView.RefreshItem(index, index);
            }

            if (!args.CancelSendMessage && suggestion is ChatSuggestion chatSuggestion)
            {
                this.RaiseSendButtonCommand(chatSuggestion.Text);
            }
        }

        #endregion

        #region Private methods

        private static void OnMessagesChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfChat)bindable).ChatListView.ItemsSource = (IList<object>?)newValue;
        }

        private static void OnMessageViewsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var chat = (SfChat)bindable;
            chat.ChatListView.RefreshItem(0, chat.ChatListView.DataSource.DisplayItems.Count - 1);
        }

        private static void OnShowTimeBreakChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var groups = ((SfChat)bindable).ChatListView.DataSource.GroupDescriptions;
            groups.Clear();
            if ((bool)newValue)
            {
                groups.Add(new GroupDescription { PropertyName = nameof(IMessage.DateTime), KeySelector = item => (item as IMessage)?.DateTime.Date });
            }
        }

        /// <summary>
        /// Creates the time break shown before the first message of a day: the day's date.
        /// </summary>
        private static DataTemplate CreateTimeBreakTemplate()
        {
            return new DataTemplate(() =>
            {
                var timeBreak = new Label { HorizontalOptions = LayoutOptions.Center, FontSize = 12, Padding = new Thickness(0, 8) };
                timeBreak.SetBinding(Label.TextProperty, new Binding(nameof(GroupResult.Key), stringFormat: "{0:D}"));
                return timeBreak;
            });
        }

        private static void OnLoadMoreCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var chat = (SfChat)bindable;
            if (oldValue is ICommand oldCommand)
            {
                oldCommand.CanExecuteChanged -= chat.OnLoadMoreCanExecuteChanged;
            }

            if (newValue is ICommand newCommand)
            {
                newCommand.CanExecuteChanged += chat.OnLoadMoreCanExecuteChanged;
            }

            chat.UpdateLoadMore();
        }

        private static void OnLoadMoreChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfChat)bindable).UpdateLoadMore();
        }

        private void OnLoadMoreCanExecuteChanged(object? sender, EventArgs e)
        {
            this.UpdateLoadMore();
        }

        /// <summary>
        /// Shows the load more button while older messages can be asked for by hand, and in
        /// automatic mode asks for them at once: nothing scrolls here, so the top of the messages
        /// is always in sight.
        /// </summary>
        private void UpdateLoadMore()
        {
            this.loadMoreButton.IsVisible = this.LoadMoreBehavior == LoadMoreOption.Manual && this.CanLoadMore();
            this.LoadMoreIfTopReached();
        }

        private void LoadMoreIfTopReached()
        {
            if (this.LoadMoreBehavior == LoadMoreOption.Auto && this.IsViewLoaded)
            {
                this.LoadMore();
            }
        }

        private bool CanLoadMore()
        {
            return !this.IsLazyLoading && this.LoadMoreCommand != null && this.LoadMoreCommand.CanExecute(this.LoadMoreCommandParameter);
        }

        private void LoadMore()
        {
            if (this.CanLoadMore())
            {
                this.LoadMoreCommand.Execute(this.LoadMoreCommandParameter);
            }
        }

        private View CreateTypingIndicatorView()
        {
            var avatars = new HorizontalStackLayout { Spacing = 4 };
            avatars.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("TypingIndicator.Authors", source: this));
            BindableLayout.SetItemTemplate(avatars, new DataTemplate(() =>
            {
                var avatar = new AvatarView { WidthRequest = 24, HeightRequest = 24, CornerRadius = 12, ContentType = ContentType.CustomImage };
                avatar.SetBinding(SfAvatarView.ImageSourceProperty, nameof(Author.Avatar));
                return avatar;
            }));
            var text = new Label { VerticalOptions = LayoutOptions.Center, FontSize = 12 };
            text.SetBinding(Label.TextProperty, new Binding("TypingIndicator.Text", source: this));
            var view = new HorizontalStackLayout { Padding = new Thickness(16, 4), Spacing = 8, Children = { avatars, text } };
            view.SetBinding(IsVisibleProperty, new Binding(nameof(this.ShowTypingIndicator), source: this));
            return view;
        }

        #endregion
    }
}
