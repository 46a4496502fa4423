namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that represents suggestion item selected event arguments.
    /// </summary>
    public sealed class SuggestionItemSelectedEventArgs
    {
        #region Private Members

        /// <summary>
        /// These fields are only written through internal setters.
        /// </summary>
        private object? selectedItem;
        private MessageBase? message;
        private SuggestionType suggestionType;

        #endregion

        #region Properties
        /// <summary>
        /// Gets the selected item.
        /// </summary>
        public object? SelectedItem { get => selectedItem; internal set => selectedItem = value; }

        /// <summary>
        /// Undocumented internal setter; it is write-only.
        /// </summary>
        internal MessageBase? Message { set => message = value; }

        /// <summary>
        /// Gets or sets a value indicating whether to hide suggestions after the selection.
        /// </summary>
        public bool HideAfterSelection { get; set; }

        /// <summary>
        /// Write-only from inside the assembly, like the members above.
        /// </summary>
        internal SuggestionType SuggestionType { set => suggestionType = value; }

        /// <summary>
        /// Gets or sets a value indicating whether to cancel 'SendMessage' event.
        /// </summary>
        public bool CancelSendMessage { get; set; }
        #endregion
    }
}
