using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents a card element displayed within an AI response message in the assist view.
    /// </summary>
    public sealed class Card : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Title"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(Card), string.Empty);

        /// <summary>
        /// Gets or sets the card's title, which is sent as a request when the card is tapped.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="Subtitle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SubtitleProperty =
            BindableProperty.Create(nameof(Subtitle), typeof(string), typeof(Card), string.Empty);

        /// <summary>
        /// Gets or sets the card's subtitle.
        /// </summary>
        public string Subtitle
        {
            get => (string)GetValue(SubtitleProperty);
            set => SetValue(SubtitleProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="Description"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create(nameof(Description), typeof(string), typeof(Card), string.Empty);

        /// <summary>
        /// Gets or sets the card's description.
        /// </summary>
        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="Image"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(Card), null);

        /// <summary>
        /// Gets or sets the card's image.
        /// </summary>
        public ImageSource? Image
        {
            get => (ImageSource?)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="Buttons"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ButtonsProperty =
            BindableProperty.Create(nameof(Buttons), typeof(IList<CardButton>), typeof(Card), null);

        /// <summary>
        /// Gets or sets the card's buttons.
        /// </summary>
        public IList<CardButton>? Buttons
        {
            get => (IList<CardButton>?)GetValue(ButtonsProperty);
            set => SetValue(ButtonsProperty, value);
        }
    }
}
