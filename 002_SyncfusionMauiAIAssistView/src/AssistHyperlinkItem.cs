namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents an assist item that displays a hyperlink.
    /// </summary>
    public sealed class AssistHyperlinkItem : AssistItem
    {
        /// <summary>
        /// Identifies the <see cref="Url"/> bindable property.
        /// </summary>
        public static readonly BindableProperty UrlProperty =
            BindableProperty.Create(nameof(Url), typeof(string), typeof(AssistHyperlinkItem), string.Empty);

        /// <summary>
        /// Gets or sets the address of the link, whose page title, description and image are shown.
        /// </summary>
        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }
    }
}
