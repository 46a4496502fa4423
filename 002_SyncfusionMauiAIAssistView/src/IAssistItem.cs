namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents an item shown in the assist view.
    /// </summary>
    public interface IAssistItem
    {
        /// <summary>
        /// Gets or sets the text of the item.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets or sets the profile of the author of the item.
        /// </summary>
        Profile Profile { get; set; }

        /// <summary>
        /// Gets or sets the date and time of the item.
        /// </summary>
        DateTime DateTime { get; set; }

        /// <summary>
        /// Gets or sets the suggestion of the item.
        /// </summary>
        AssistItemSuggestion Suggestion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is a request.
        /// </summary>
        bool IsRequested { get; set; }

        /// <summary>
        /// Gets or sets the request item the item responds to.
        /// </summary>
        object RequestItem { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is liked, disliked or neither.
        /// </summary>
        bool? IsLiked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the footer of the item is shown.
        /// </summary>
        bool ShowAssistItemFooter { get; set; }

        /// <summary>
        /// Gets or sets the data object of the item.
        /// </summary>
        object Data { get; set; }

        /// <summary>
        /// Gets or sets the error message of the item.
        /// </summary>
        string ErrorMessage { get; set; }
    }
}
