using System.Collections.ObjectModel;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// The suggestions offered with a response, and how they are laid out.
    /// </summary>
    public class AssistItemSuggestion : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Items"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(nameof(Items), typeof(IList<ISuggestion>), typeof(AssistItemSuggestion), null);

        /// <summary>
        /// Identifies the <see cref="Orientation"/> bindable property.
        /// </summary>
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(SuggestionsOrientation), typeof(AssistItemSuggestion), SuggestionsOrientation.Vertical);

        /// <summary>
        /// Identifies the <see cref="ItemSpacing"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(AssistItemSuggestion), 8d);

        /// <summary>
        /// Initializes a new instance of the <see cref="AssistItemSuggestion"/> class.
        /// </summary>
        public AssistItemSuggestion()
        {
            this.Items = new ObservableCollection<ISuggestion>();
        }

        /// <summary>
        /// Gets or sets the suggestions.
        /// </summary>
        public IList<ISuggestion> Items
        {
            get => (IList<ISuggestion>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the suggestions are laid out side by side or one above another.
        /// </summary>
        public SuggestionsOrientation Orientation
        {
            get => (SuggestionsOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Gets or sets the space between suggestions.
        /// </summary>
        public double ItemSpacing
        {
            get => (double)GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }
    }

    /// <summary>
    /// A suggestion with a text that is sent as a request when it is chosen.
    /// </summary>
    public class AssistSuggestion : ISuggestion
    {
        /// <summary>
        /// Gets or sets the text of the suggestion.
        /// </summary>
        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the picture shown with the suggestion.
        /// </summary>
        public ImageSource ImageSource { get; set; } = null!;
    }
}
