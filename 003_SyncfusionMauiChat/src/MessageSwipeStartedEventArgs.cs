namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that provides data for triggered the swipe started event.
    /// </summary>
    public sealed class MessageSwipeStartedEventArgs : MessageSwipeEventArgs
    {
        #region Private Memebers

        /// <summary>
        /// Backing field for <see cref="Cancel"/>.
        /// </summary>
        bool cancel;
        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of <see cref="MessageSwipeStartedEventArgs"/>.
        /// </summary>
        /// <param name="message">Value to assign to <see cref="MessageSwipeEventArgs.Message"/>.</param>
        /// <param name="swipeDirection">Value to assign to <see cref="MessageSwipeEventArgs.SwipeDirection"/>.</param>
        public MessageSwipeStartedEventArgs(IMessage message, SwipeDirection swipeDirection) : base(message, swipeDirection)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the event has been cancelled.
        /// </summary>
        public bool Cancel
        {
            get => cancel;
            set => cancel = value;
        }
        #endregion
    }
}
