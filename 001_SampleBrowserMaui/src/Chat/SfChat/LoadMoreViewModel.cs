using System.Collections.ObjectModel;
using System.ComponentModel;
using Syncfusion.Maui.Chat;

namespace SampleBrowser.Maui.Chat.SfChat
{
    /// <summary>
    /// The conversation of the load more sample: the newest messages show first, and each load
    /// brings the next older ones in above them, until none are left.
    /// </summary>
    public class LoadMoreViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// How many older messages one load brings.
        /// </summary>
        internal const int BatchSize = 4;

        /// <summary>
        /// How long fetching older messages takes.
        /// </summary>
        internal static readonly TimeSpan LoadTime = TimeSpan.FromSeconds(1);

        /// <summary>
        /// The older messages not loaded yet, oldest first.
        /// </summary>
        private readonly List<TextMessage> olderMessages;

        private bool isLazyLoading;

        private LoadMoreOption loadMoreBehavior = LoadMoreOption.Manual;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadMoreViewModel"/> class.
        /// </summary>
        public LoadMoreViewModel()
        {
            this.CurrentUser = new Author { Name = "Nancy", Avatar = "nancy.png" };
            var laura = new Author { Name = "Laura", Avatar = "laura.png" };
            var texts = new[]
            {
                (laura, "Hi Nancy, do you have a minute for the travel plans?"),
                (this.CurrentUser, "Sure, go ahead."),
                (laura, "The conference is in Lisbon from the 12th to the 14th."),
                (this.CurrentUser, "Great. Shall we fly in on the 11th?"),
                (laura, "Yes, there is a morning flight that lands at noon."),
                (this.CurrentUser, "Perfect. Can you book two seats?"),
                (laura, "Booked. I also reserved the hotel near the venue."),
                (this.CurrentUser, "Thanks! How far is it from the venue?"),
                (laura, "About ten minutes on foot."),
                (this.CurrentUser, "Nice, no taxis needed then."),
                (laura, "I'll share the itinerary by email tonight."),
                (this.CurrentUser, "Thanks, Laura. Looking forward to it."),
                (laura, "Me too. Don't forget the presentation adapter!"),
                (this.CurrentUser, "Already packed."),
            };
            var start = DateTime.Now.AddMinutes(-5 * texts.Length);
            var messages = texts.Select((text, index) => new TextMessage { Author = text.Item1, Text = text.Item2, DateTime = start.AddMinutes(5 * index) }).ToList();
            this.olderMessages = messages.Take(messages.Count - BatchSize).ToList();
            this.Messages = new ObservableCollection<object>(messages.Skip(messages.Count - BatchSize));
            this.LoadMoreCommand = new Command<object>(this.LoadOlderMessages, parameter => this.olderMessages.Count > 0);
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets the loaded messages of the conversation, oldest first.
        /// </summary>
        public ObservableCollection<object> Messages { get; }

        /// <summary>
        /// Gets the user who sends messages in the sample.
        /// </summary>
        public Author CurrentUser { get; }

        /// <summary>
        /// Gets the command that loads the next older messages; it can run while some are left.
        /// </summary>
        public Command<object> LoadMoreCommand { get; }

        /// <summary>
        /// Gets or sets a value indicating whether older messages are being fetched.
        /// </summary>
        public bool IsLazyLoading
        {
            get => this.isLazyLoading;
            set
            {
                this.isLazyLoading = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.IsLazyLoading)));
            }
        }

        /// <summary>
        /// Gets or sets how older messages are asked for: by the load more button or on reaching
        /// the top.
        /// </summary>
        public LoadMoreOption LoadMoreBehavior
        {
            get => this.loadMoreBehavior;
            set
            {
                this.loadMoreBehavior = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.LoadMoreBehavior)));
            }
        }

        /// <summary>
        /// Fetches the next older messages and puts them above the loaded ones.
        /// </summary>
        private void LoadOlderMessages(object parameter)
        {
            this.IsLazyLoading = true;
            Application.Current?.Dispatcher.DispatchDelayed(LoadTime, () =>
            {
                var batch = this.olderMessages.Skip(Math.Max(0, this.olderMessages.Count - BatchSize)).ToList();
                this.olderMessages.RemoveRange(this.olderMessages.Count - batch.Count, batch.Count);
                for (var index = 0; index < batch.Count; index++)
                {
                    this.Messages.Insert(index, batch[index]);
                }

                this.IsLazyLoading = false;
                this.LoadMoreCommand.ChangeCanExecute();
            });
        }
    }
}
