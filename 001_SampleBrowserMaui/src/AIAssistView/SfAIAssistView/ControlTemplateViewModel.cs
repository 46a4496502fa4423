/*
 * Holds the state behind an AI assist view: its message list, the commands for the view's actions,
 * and three flags that switch between chat and compose modes. Chat and Compose always set the
 * flags together, so only one mode is active at a time and the header shows only in chat mode.
 * Every flag setter raises PropertyChanged so bound controls refresh.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Syncfusion.Maui.AIAssistView;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    public partial class ControlTemplateViewModel : INotifyPropertyChanged
    {
        private bool isActiveChatView;

        /// <summary>
        /// Starts true, so the stop button stays enabled until something sets it to false.
        /// </summary>
        private bool isStopButtonEnabledInUI = true;

        private bool showHeader;

        private bool isActiveComposeView;

        public bool IsStopButtonEnabledInUI
        {
            get { return isStopButtonEnabledInUI; }
            set
            {
                // Raises the change even when the new value equals the old one, and the other
                // setters do the same.
                isStopButtonEnabledInUI = value;
                OnPropertyChanged(nameof(IsStopButtonEnabledInUI));
            }
        }

        public bool IsActiveChatView
        {
            get => isActiveChatView;
            set { isActiveChatView = value; OnPropertyChanged(nameof(IsActiveChatView)); }
        }

        public bool IsActiveComposeView
        {
            get => isActiveComposeView;
            set { isActiveComposeView = value; OnPropertyChanged(nameof(IsActiveComposeView)); }
        }

        public bool ShowHeader
        {
            get => showHeader;
            set { showHeader = value; OnPropertyChanged(nameof(ShowHeader)); }
        }

        public ObservableCollection<IAssistItem> AssistMessages { get; set; }

        public Command AssistViewRequestCommand { get; }

        public Command CopyCommand { get; }

        public Command RefreshCommand { get; }

        public Command RetryCommand { get; }

        public ICommand ChatTappedCommand { get; }

        public ICommand ComposeTappedCommand { get; }

        public ControlTemplateViewModel()
        {
            AssistMessages = new ObservableCollection<IAssistItem>();
            AssistViewRequestCommand = new Command(OnSendCommand);
            CopyCommand = new Command(OnCopyCommand);
            RetryCommand = new Command(OnRetryButtonCommand);
            RefreshCommand = new Command(OnRefreshCommand);
            // These tap commands take a parameter, but Chat and Compose ignore it.
            ChatTappedCommand = new Command<object>(Chat);
            ComposeTappedCommand = new Command<object>(Compose);

            // Starts in chat mode with the header shown, which is the same state that Chat sets.
            IsActiveChatView = true;
            IsActiveComposeView = false;
            ShowHeader = true;

            // Seeds a greeting with its footer shown, so the view opens with one message already
            // in the list.
            AssistMessages.Add(new AssistItem
            {
                Text = "Hello! I'm your virtual assistant. I can help you write content, find information, solve problems, and have a conversation. What would you like to explore today?",
                ShowAssistItemFooter = true
            });
        }

        /// <summary>
        /// Switches to compose mode and hides the header, which reverses every flag that Chat sets.
        /// </summary>
        private void Compose(object? obj)
        {
            IsActiveChatView = false;
            IsActiveComposeView = true;
            ShowHeader = false;
        }

        private void Chat(object? obj)
        {
            IsActiveChatView = true;
            IsActiveComposeView = false;
            ShowHeader = true;
        }

        async void OnCopyCommand(object obj)
        {
            // If the parameter is anything other than an AssistItem, null text is passed to the
            // clipboard call.
            await Clipboard.Default.SetTextAsync((obj as AssistItem)?.Text as string);
        }

        #region Property Changed

        private void OnPropertyChanged(string name)
        {
            // Does nothing when no handler is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion
    }
}
