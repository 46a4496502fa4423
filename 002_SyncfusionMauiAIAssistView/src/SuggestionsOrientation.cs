namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Specifies the orientation of the suggestions.
    /// </summary>
    public enum SuggestionsOrientation
    {
        /// <summary>
        /// Suggestions are arranged vertically.
        /// </summary>
        Vertical = 0,

        /// <summary>
        /// Suggestions are arranged horizontally.
        /// </summary>
        Horizontal = 1,
    }
}
