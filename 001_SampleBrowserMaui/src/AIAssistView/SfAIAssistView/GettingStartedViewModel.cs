using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using Syncfusion.Maui.AIAssistView;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    /// <summary>
    /// The conversation of the AI assist view samples. A request is answered by the AI service;
    /// the service is online and no endpoint or key for it is set here, so each answer comes from
    /// the offline path, which says so.
    /// </summary>
    public class GettingStartedViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// How long the service is waited for before the offline answer is given.
        /// </summary>
        internal static readonly TimeSpan ResponseTime = TimeSpan.FromSeconds(0.5);

        private string inputText = string.Empty;

        private bool isAttachmentPopupOpen;

        private Thickness headerPadding;

        /// <summary>
        /// Counts the responses asked for, so that a response that was stopped is dropped.
        /// </summary>
        private int responseNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="GettingStartedViewModel"/> class.
        /// </summary>
        public GettingStartedViewModel()
        {
            this.Messages = new ObservableCollection<IAssistItem>();
            this.Messages.CollectionChanged += this.OnMessagesChanged;
            this.HeaderInfoCollection = new ObservableCollection<HeaderInfo>
            {
                new HeaderInfo { Image = "aiassistview_travel.png", HeaderMessage = "Plan a three-day trip to Paris" },
                new HeaderInfo { Image = "aiassistview_recipe.png", HeaderMessage = "Suggest a quick vegetarian dinner" },
                new HeaderInfo { Image = "aiassistview_code.png", HeaderMessage = "Explain async and await in C#" },
                new HeaderInfo { Image = "aiassistview_email.png", HeaderMessage = "Write a polite meeting reminder" },
            };
            this.AssistViewRequestCommand = new Command<object>(this.OnRequest);
            this.CopyCommand = new Command<object>(this.OnCopy);
            this.RetryCommand = new Command<object>(this.OnRetry);
            this.StopRespondingCommand = new Command(this.OnStopResponding);
            this.HeaderItemTappedCommand = new Command<object>(parameter => this.Ask((parameter as Label)?.Text));
            this.ChipCommand = new Command<object>(parameter => this.Ask(parameter as string));
            this.SendButtonCommand = new Command(() => this.Ask(this.InputText));
            this.NewChatTappedCommand = new Command(this.OnNewChat);
            this.AttachmentButtonCommand = new Command(() => this.IsAttachmentPopupOpen = !this.IsAttachmentPopupOpen);
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets the requests and responses of the conversation.
        /// </summary>
        public ObservableCollection<IAssistItem> Messages { get; }

        /// <summary>
        /// Gets the topics offered while the conversation is empty.
        /// </summary>
        public ObservableCollection<HeaderInfo> HeaderInfoCollection { get; }

        /// <summary>
        /// Gets or sets the space above the header.
        /// </summary>
        public Thickness HeaderPadding
        {
            get => this.headerPadding;
            set => this.SetProperty(ref this.headerPadding, value, nameof(this.HeaderPadding));
        }

        /// <summary>
        /// Gets a value indicating whether the topics are shown: while the conversation is empty.
        /// </summary>
        public bool IsHeaderVisible => this.Messages.Count == 0;

        /// <summary>
        /// Gets a value indicating whether the new chat button is shown: once the conversation has begun.
        /// </summary>
        public bool IsNewChatViewVisible => this.Messages.Count > 0;

        /// <summary>
        /// Gets or sets the text typed in the custom editor.
        /// </summary>
        public string InputText
        {
            get => this.inputText;
            set
            {
                this.SetProperty(ref this.inputText, value ?? string.Empty, nameof(this.InputText));
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.EnableSendIcon)));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the custom editor's send button is enabled: while its text is not blank.
        /// </summary>
        public bool EnableSendIcon => !string.IsNullOrWhiteSpace(this.InputText);

        /// <summary>
        /// Gets or sets a value indicating whether the attachment menu is open.
        /// </summary>
        public bool IsAttachmentPopupOpen
        {
            get => this.isAttachmentPopupOpen;
            set => this.SetProperty(ref this.isAttachmentPopupOpen, value, nameof(this.IsAttachmentPopupOpen));
        }

        /// <summary>Gets the command run for a request sent from the assist view's editor.</summary>
        public ICommand AssistViewRequestCommand { get; }

        /// <summary>Gets the command that copies a response's text.</summary>
        public ICommand CopyCommand { get; }

        /// <summary>Gets the command that asks again for a response.</summary>
        public ICommand RetryCommand { get; }

        /// <summary>Gets the command that stops the awaited response.</summary>
        public ICommand StopRespondingCommand { get; }

        /// <summary>Gets the command that asks about a tapped topic; its parameter is the topic's label.</summary>
        public ICommand HeaderItemTappedCommand { get; }

        /// <summary>Gets the command that asks about a tapped topic chip; its parameter is the chip's text.</summary>
        public ICommand ChipCommand { get; }

        /// <summary>Gets the command that sends the custom editor's text.</summary>
        public ICommand SendButtonCommand { get; }

        /// <summary>Gets the command that starts a new conversation.</summary>
        public ICommand NewChatTappedCommand { get; }

        /// <summary>Gets the command that opens or closes the attachment menu.</summary>
        public ICommand AttachmentButtonCommand { get; }

        /// <summary>
        /// Gets the answer given while the AI service can't be reached.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The answer.</returns>
        internal static string GetOfflineResponse(string request)
        {
            return $"The AI service can't be reached: no endpoint or key is set for it, so there is no answer to \"{request}\" yet. Set them up and retry.";
        }

        /// <summary>
        /// The assist view adds the request itself; its response follows.
        /// </summary>
        private void OnRequest(object parameter)
        {
            if (parameter is RequestEventArgs args)
            {
                this.Respond(args.RequestItem);
            }
        }

        /// <summary>
        /// Sends a text as a request, as the editor would, and clears the custom editor. A blank
        /// text sends nothing.
        /// </summary>
        private void Ask(string? text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            var request = new AssistItem { Text = text, IsRequested = true };
            this.Messages.Add(request);
            this.InputText = string.Empty;
            this.Respond(request);
        }

        /// <summary>
        /// Answers a request after waiting for the service, unless the response is stopped first.
        /// </summary>
        private void Respond(IAssistItem request)
        {
            var number = ++this.responseNumber;
            Application.Current?.Dispatcher.DispatchDelayed(ResponseTime, () =>
            {
                if (number == this.responseNumber)
                {
                    this.Messages.Add(new AssistItem { Text = GetOfflineResponse(request.Text), RequestItem = request, ShowAssistItemFooter = true });
                }
            });
        }

        private async void OnCopy(object parameter)
        {
            if (parameter is IAssistItem item)
            {
                await Clipboard.Default.SetTextAsync(item.Text);
            }
        }

        /// <summary>
        /// Replaces a response with a new answer to the same request.
        /// </summary>
        private void OnRetry(object parameter)
        {
            if (parameter is IAssistItem { RequestItem: IAssistItem request } response)
            {
                this.Messages.Remove(response);
                this.Respond(request);
            }
        }

        private void OnStopResponding()
        {
            this.responseNumber++;
        }

        private void OnNewChat()
        {
            this.responseNumber++;
            this.Messages.Clear();
        }

        private void OnMessagesChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.IsHeaderVisible)));
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.IsNewChatViewVisible)));
        }

        private void SetProperty<T>(ref T field, T value, string name)
        {
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// A topic offered in the header: a picture and the request it sends.
    /// </summary>
    public class HeaderInfo
    {
        /// <summary>
        /// Gets or sets the picture's file name.
        /// </summary>
        public string Image { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the request the topic sends.
        /// </summary>
        public string HeaderMessage { get; set; } = string.Empty;
    }
}
