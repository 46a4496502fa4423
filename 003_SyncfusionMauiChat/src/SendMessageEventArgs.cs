namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A class that represents a send message event args.
    /// </summary>
    public sealed class SendMessageEventArgs
    {
        /// <summary>
        /// Gets a message.
        /// </summary>
        public TextMessage? Message { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether the event is handled.
        /// </summary>
        public bool Handled { get; set; }
    }
}
