namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that represents card event args.
    /// </summary>
    public sealed class CardTappedEventArgs
    {
        #region Private Variables

        /// <summary>
        /// These three fields are filled through internal write-only setters; only Handled can be
        /// read by handlers.
        /// </summary>
        private Card? card;

        private CardButton? cardAction;

        private ICardMessage? cardMessage;
        #endregion

        #region Properties

        /// <summary>
        /// Gets a card.
        /// </summary>
        internal Card? Card { set { card = value; } }

        /// <summary>
        /// Gets card action.
        /// </summary>
        internal CardButton? Action { set { cardAction = value; } }

        /// <summary>
        /// Gets card message.
        /// </summary>
        internal ICardMessage? Message { set { cardMessage = value; } }


        /// <summary>
        /// Gets or sets a value indicating whether the event is handled.
        /// </summary>
        public bool Handled { get; set; }
        #endregion
    }
}
