namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that represents a message event args.
    /// </summary>
    public sealed class ImageTappedEventArgs
    {
        #region Private Members

        /// <summary>
        /// Set only through the internal write-only Message property; this class exposes no getter
        /// for it.
        /// </summary>
        private IImageMessage? message;
        #endregion

        #region Properties

        /// <summary>
        /// Gets a image message.
        /// </summary>
        internal IImageMessage? Message { set { message = value; } }
        #endregion
    }
}
