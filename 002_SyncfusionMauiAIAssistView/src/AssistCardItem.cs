namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// A response that shows cards below its text.
    /// </summary>
    public sealed class AssistCardItem : AssistItem
    {
        /// <summary>
        /// Identifies the <see cref="Cards"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CardsProperty =
            BindableProperty.Create(nameof(Cards), typeof(IList<Card>), typeof(AssistCardItem), null);

        /// <summary>
        /// Gets or sets the cards.
        /// </summary>
        public IList<Card>? Cards
        {
            get => (IList<Card>?)GetValue(CardsProperty);
            set => SetValue(CardsProperty, value);
        }
    }
}
