namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that provides data for triggered the swiping event.
    /// </summary>
    public sealed class MessageSwipingEventArgs : MessageSwipeEventArgs
    {
        #region Private Memebers

        /// <summary>
        /// handled stores the value assigned through Handled by event subscribers.
        /// </summary>
        double swipeOffSet;
        bool handled;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of <see cref="MessageSwipingEventArgs"/>.
        /// </summary>
        /// <param name="message">Value to assign to <see cref="MessageSwipeEventArgs.Message"/>.</param>
        /// <param name="swipeDirection">Value to assign to <see cref="MessageSwipeEventArgs.SwipeDirection"/>.</param>
        public MessageSwipingEventArgs(IMessage message, SwipeDirection swipeDirection) : base(message, swipeDirection)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the offset value of swiped message.
        /// </summary>
        public double SwipeOffSet { get => swipeOffSet; internal set => swipeOffSet = value; }

        /// <summary>
        /// Gets or sets whether the event has been handled.
        /// </summary>
        public bool Handled { get => handled; set => handled = value; }
        #endregion
    }
}
