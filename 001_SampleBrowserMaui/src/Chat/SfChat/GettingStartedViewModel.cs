using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Syncfusion.Maui.Chat;

namespace SampleBrowser.Maui.Chat.SfChat
{
    /// <summary>
    /// The conversation of the getting started sample: a team planning a product demo. Each
    /// message the current user sends is marked sent and answered by the next of the team's
    /// replies, announced by the typing indicator while it is being "typed".
    /// </summary>
    public class GettingStartedViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// How long a reply is typed before it arrives.
        /// </summary>
        internal static readonly TimeSpan TypingTime = TimeSpan.FromSeconds(1.5);

        private readonly Author andrea = new Author { Name = "Andrea", Avatar = "andrea.png" };

        private readonly Author harrison = new Author { Name = "Harrison", Avatar = "harrison.png" };

        /// <summary>
        /// The replies still to come, in order.
        /// </summary>
        private readonly Queue<(Author Author, string Text)> replies;

        private bool showTypingIndicator;

        /// <summary>
        /// Counts the replies asked for, so that a reply whose wait was stopped is dropped.
        /// </summary>
        private int replyNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="GettingStartedViewModel"/> class.
        /// </summary>
        public GettingStartedViewModel()
        {
            this.CurrentUser = new Author { Name = "Nancy", Avatar = "nancy.png" };
            var yesterday = DateTime.Now.Date.AddDays(-1).AddHours(16);
            this.Messages = new ObservableCollection<object>
            {
                new TextMessage { Author = this.CurrentUser, Text = "Hi team, the product demo moves to Friday. Can everyone make it?", DateTime = yesterday, DeliveryState = DeliveryStates.Sent },
                new TextMessage { Author = this.andrea, Text = "Friday works for me. Should I update the slides with the new pricing?", DateTime = yesterday.AddMinutes(3) },
                new TextMessage { Author = this.harrison, Text = "Yes, please. I'll prepare the live walkthrough of the dashboard.", DateTime = yesterday.AddMinutes(5) },
                new TextMessage
                {
                    Author = this.andrea,
                    Text = "The slides are updated. Anything to add before I share them?",
                    DateTime = DateTime.Now.AddMinutes(-10),
                    Suggestions = new ChatSuggestions
                    {
                        Items = new ObservableCollection<ISuggestion>
                        {
                            new ChatSuggestion { Text = "Looks great, share them" },
                            new ChatSuggestion { Text = "Add the customer quotes" },
                        },
                    },
                },
            };
            this.replies = new Queue<(Author, string)>(new[]
            {
                (this.andrea, "Thanks! I'll send the deck to everyone this afternoon."),
                (this.harrison, "The demo environment is ready too. See you all on Friday."),
            });
            this.TypingIndicator = new ChatTypingIndicator();
            this.SendMessageCommand = new Command<object>(this.OnSendMessage);
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets the messages of the conversation.
        /// </summary>
        public ObservableCollection<object> Messages { get; }

        /// <summary>
        /// Gets the user who sends messages in the sample.
        /// </summary>
        public Author CurrentUser { get; }

        /// <summary>
        /// Gets who is typing.
        /// </summary>
        public ChatTypingIndicator TypingIndicator { get; }

        /// <summary>
        /// Gets or sets a value indicating whether someone is typing a reply.
        /// </summary>
        public bool ShowTypingIndicator
        {
            get => this.showTypingIndicator;
            set
            {
                this.showTypingIndicator = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.ShowTypingIndicator)));
            }
        }

        /// <summary>
        /// Gets the command the chat runs when the current user sends a message.
        /// </summary>
        public ICommand SendMessageCommand { get; }

        /// <summary>
        /// Drops the reply being typed, as when the sample is left.
        /// </summary>
        internal void StopReplies()
        {
            this.replyNumber++;
            this.ShowTypingIndicator = false;
        }

        /// <summary>
        /// Marks the sent message sent and starts the next reply, if one is left: its author shows
        /// as typing until it arrives.
        /// </summary>
        private void OnSendMessage(object parameter)
        {
            ((SendMessageEventArgs)parameter).Message!.DeliveryState = DeliveryStates.Sent;
            if (this.ShowTypingIndicator || !this.replies.TryDequeue(out var reply))
            {
                return;
            }

            this.TypingIndicator.Authors = new ObservableCollection<Author> { reply.Author };
            this.TypingIndicator.Text = $"{reply.Author.Name} is typing...";
            this.ShowTypingIndicator = true;
            var number = ++this.replyNumber;
            Application.Current?.Dispatcher.DispatchDelayed(TypingTime, () =>
            {
                if (number == this.replyNumber)
                {
                    this.Messages.Add(new TextMessage { Author = reply.Author, Text = reply.Text });
                    this.ShowTypingIndicator = false;
                }
            });
        }
    }
}
