namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that provides data for triggered the swipe started event.
    /// </summary>
    public sealed class MessageSwipeStartedEventArgs : MessageSwipeEventArgs
    {
        #region Private Memebers

        /// <summary>
        /// cancel is never assigned here, so Cancel always reads false as shown.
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
        /// Gets whether the event has been cancelled.
        /// </summary>
        public bool Cancel => cancel;
        #endregion
    }
}
