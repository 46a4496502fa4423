namespace Syncfusion.Maui.Chat;

/// <summary>
/// The author of messages: a person in the conversation.
/// </summary>
public class Author
{
    /// <summary>
    /// Gets or sets the author's name.
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the author's picture.
    /// </summary>
    public ImageSource? Avatar { get; set; }
}
