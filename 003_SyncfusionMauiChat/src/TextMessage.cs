namespace Syncfusion.Maui.Chat;

/// <summary>
/// A message with a text.
/// </summary>
public class TextMessage : MessageBase, ITextMessage
{
    /// <summary>
    /// Identifies the <see cref="Text"/> bindable property.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(TextMessage), string.Empty);

    /// <summary>
    /// Gets or sets the text of the message.
    /// </summary>
    public string Text
    {
        get { return (string)GetValue(TextProperty); }
        set { SetValue(TextProperty, value); }
    }
}
