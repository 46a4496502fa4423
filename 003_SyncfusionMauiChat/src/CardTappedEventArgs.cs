namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that represents card event args.
    /// </summary>
    public sealed class CardTappedEventArgs
    {
        #region Private Variables

        /// <summary>
        /// These three fields are filled through internal setters and read through public getters.
        /// </summary>
        private Card? card;

        private CardButton? cardAction;

        private ICardMessage? cardMessage;
        #endregion

        #region Properties

        /// <summary>
        /// Gets a card.
        /// </summary>
        public Card? Card { get { return card; } internal set { card = value; } }

        /// <summary>
        /// Gets card action.
        /// </summary>
        public CardButton? Action { get { return cardAction; } internal set { cardAction = value; } }

        /// <summary>
        /// Gets card message.
        /// </summary>
        public ICardMessage? Message { get { return cardMessage; } internal set { cardMessage = value; } }


        /// <summary>
        /// Gets or sets a value indicating whether the event is handled.
        /// </summary>
        public bool Handled { get; set; }
        #endregion
    }
}
