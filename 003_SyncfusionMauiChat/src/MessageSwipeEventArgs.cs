namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that provides data for triggered the swipe event.
    /// </summary>
    public class MessageSwipeEventArgs : EventArgs
    {
        #region Private Memebers

        IMessage message;

        SwipeDirection swipeDirection;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of <see cref="MessageSwipeEventArgs"/>.
        /// </summary>
        /// <param name="message">Value to assign to <see cref="Message"/>.</param>
        /// <param name="swipeDirection">Value to assign to <see cref="SwipeDirection"/>.</param>
        public MessageSwipeEventArgs(IMessage message, SwipeDirection swipeDirection)
        {
            // Goes through the internal setters, which store into the fields below; the fields
            // are read through the public getters.
            Message = message;
            SwipeDirection = swipeDirection;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the swiped message.
        /// </summary>
        public IMessage Message { get => message; internal set => message = value; }

        /// <summary>
        /// Gets the direction of swipe.
        /// </summary>
        public SwipeDirection SwipeDirection { get => swipeDirection; internal set => swipeDirection = value; }

        #endregion
    }
}
