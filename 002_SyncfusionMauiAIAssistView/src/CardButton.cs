using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents a button element displayed within an AI response message in the assist view.
    /// </summary>
    public sealed class CardButton : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Title"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(CardButton), string.Empty);

        /// <summary>
        /// Gets or sets the button's text.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="Value"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(CardButton), string.Empty);

        /// <summary>
        /// Gets or sets the text sent as a request when the button is tapped.
        /// </summary>
        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
    }
}
