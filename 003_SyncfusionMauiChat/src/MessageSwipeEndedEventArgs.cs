namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that provides data for triggered the swipe ended event.
    /// </summary>
    public sealed class MessageSwipeEndedEventArgs : MessageSwipeEventArgs
    {
        #region Private Memebers

        /// <summary>
        /// This field hides nothing from the base; it is only written through the internal
        /// SwipeOffSet setter below.
        /// </summary>
        double swipeOffSet;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of <see cref="MessageSwipeEndedEventArgs"/>.
        /// </summary>
        /// <param name="message">Value to assign to <see cref="MessageSwipeEventArgs.Message"/>.</param>
        /// <param name="swipeDirection">Value to assign to <see cref="MessageSwipeEventArgs.SwipeDirection"/>.</param>
        public MessageSwipeEndedEventArgs(IMessage message, SwipeDirection swipeDirection) : base(message, swipeDirection)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the offset value of swiped message.
        /// </summary>
        public double SwipeOffSet { get => swipeOffSet; internal set => swipeOffSet = value; }


        #endregion
    }
}
