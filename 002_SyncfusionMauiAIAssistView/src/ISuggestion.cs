namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents a suggestion shown in the assist view.
    /// </summary>
    public interface ISuggestion
    {
        /// <summary>
        /// Gets the image of the suggestion.
        /// </summary>
        ImageSource ImageSource { get; }
    }
}
