namespace Syncfusion.Maui.Chat;

/// <summary>
/// A suggestion offered with a message or by the chat.
/// </summary>
public interface ISuggestion
{
    /// <summary>
    /// Gets the picture shown with the suggestion.
    /// </summary>
    ImageSource ImageSource { get; }
}

/// <summary>
/// A suggestion with a text that is sent as a message when the suggestion is chosen.
/// </summary>
public class ChatSuggestion : ISuggestion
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

/// <summary>
/// How suggestion items are laid out.
/// </summary>
public enum SuggestionsOrientation
{
    /// <summary>One above another.</summary>
    Vertical,

    /// <summary>Side by side.</summary>
    Horizontal,
}

/// <summary>
/// Where a chosen suggestion was offered.
/// </summary>
public enum SuggestionType
{
    /// <summary>With a message.</summary>
    MessageSuggestion,
}
