using System.Collections.ObjectModel;
using Syncfusion.Maui.AIAssistView;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    /// <content>
    /// The requests and the compose options. A request is answered by the AI service; as in the
    /// getting started sample, no endpoint or key for it is set here, so the offline path answers.
    /// </content>
    public partial class ControlTemplateViewModel
    {
        private ToneModel? preferredTone;

        private FormatModel? preferredFormat;

        private LengthModel? preferredLength;

        /// <summary>
        /// Counts the responses asked for, so that a response the sample no longer waits for is dropped.
        /// </summary>
        private int responseNumber;

        /// <summary>Gets the tones a draft can take.</summary>
        public ObservableCollection<ToneModel> TonesCollection { get; } = new() { new() { ToneContent = "Professional" }, new() { ToneContent = "Casual" }, new() { ToneContent = "Enthusiastic" }, new() { ToneContent = "Informational" } };

        /// <summary>Gets the formats a draft can take.</summary>
        public ObservableCollection<FormatModel> FormatModelsCollection { get; } = new() { new() { FormatContent = "Paragraph" }, new() { FormatContent = "Email" }, new() { FormatContent = "Ideas" }, new() { FormatContent = "Blog post" } };

        /// <summary>Gets the lengths a draft can take.</summary>
        public ObservableCollection<LengthModel> LengthModelsCollection { get; } = new() { new() { LengthContent = "Short" }, new() { LengthContent = "Medium" }, new() { LengthContent = "Long" } };

        /// <summary>Gets or sets the chosen tone.</summary>
        public ToneModel? PreferredTone
        {
            get => preferredTone;
            set { preferredTone = value; OnPropertyChanged(nameof(PreferredTone)); }
        }

        /// <summary>Gets or sets the chosen format.</summary>
        public FormatModel? PreferredFormat
        {
            get => preferredFormat;
            set
            {
                preferredFormat = value;
                foreach (var format in FormatModelsCollection)
                {
                    format.IsSelected = format == value;
                }

                OnPropertyChanged(nameof(PreferredFormat));
            }
        }

        /// <summary>Gets or sets the chosen length.</summary>
        public LengthModel? PreferredLength
        {
            get => preferredLength;
            set { preferredLength = value; OnPropertyChanged(nameof(PreferredLength)); }
        }

        /// <summary>Gets the command that chooses a format; its parameter is the format.</summary>
        public Command<FormatModel> FormatTappedCommand => new(format => PreferredFormat = format);

        /// <summary>
        /// The assist view adds the request itself; its response follows.
        /// </summary>
        private void OnSendCommand(object obj)
        {
            if (obj is RequestEventArgs args)
            {
                Respond(args.RequestItem);
            }
        }

        /// <summary>
        /// Replaces a response with a new answer to the same request.
        /// </summary>
        private void OnRetryButtonCommand(object obj)
        {
            if (obj is IAssistItem { RequestItem: IAssistItem request } response)
            {
                AssistMessages.Remove(response);
                Respond(request);
            }
        }

        /// <summary>
        /// Starts the conversation again from the greeting.
        /// </summary>
        private void OnRefreshCommand()
        {
            responseNumber++;
            var greeting = AssistMessages.FirstOrDefault();
            AssistMessages.Clear();
            if (greeting != null)
            {
                AssistMessages.Add(greeting);
            }
        }

        private void Respond(IAssistItem request)
        {
            var number = ++responseNumber;
            Application.Current?.Dispatcher.DispatchDelayed(GettingStartedViewModel.ResponseTime, () =>
            {
                if (number == responseNumber)
                {
                    AssistMessages.Add(new AssistItem { Text = GettingStartedViewModel.GetOfflineResponse(request.Text), RequestItem = request, ShowAssistItemFooter = true });
                }
            });
        }
    }

    /// <summary>A tone a draft can take.</summary>
    public class ToneModel
    {
        /// <summary>Gets or sets the tone's name.</summary>
        public string ToneContent { get; set; } = string.Empty;
    }

    /// <summary>A length a draft can take.</summary>
    public class LengthModel
    {
        /// <summary>Gets or sets the length's name.</summary>
        public string LengthContent { get; set; } = string.Empty;
    }

    /// <summary>A format a draft can take.</summary>
    public class FormatModel : System.ComponentModel.INotifyPropertyChanged
    {
        private bool isSelected;

        /// <inheritdoc/>
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets or sets the format's name.</summary>
        public string FormatContent { get; set; } = string.Empty;

        /// <summary>Gets or sets a value indicating whether the format is chosen.</summary>
        public bool IsSelected
        {
            get => isSelected;
            set { isSelected = value; PropertyChanged?.Invoke(this, new(nameof(IsSelected))); }
        }
    }
}
