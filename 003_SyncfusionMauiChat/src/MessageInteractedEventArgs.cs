using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

#nullable disable
namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// Represents the event arguments that contains the data for interacting with message.
    /// </summary>
    public class MessageInteractedEventArgs : EventArgs
    {
        #region Private Members
        /// <summary>
        /// Both fields are readonly and fixed by the constructor; under nullable disable, a null
        /// message is accepted without warning.
        /// </summary>
        private readonly IMessage message;
        private readonly Point position;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance o <see cref="MessageInteractedEventArgs"/>.
        /// </summary>
        /// <param name="message">The interacted message.</param>
        /// <param name="position">The position of the interaction.</param>
        public MessageInteractedEventArgs(IMessage message, Point position)
        {
            // No null check is made, so a null message passes straight into the field.
            this.message = message;
            this.position = position;
        }
        #endregion
    }

    /// <summary>
    /// Represents the event arguments that contains the data for tapped the chat list view.
    /// </summary>
    public sealed class MessageTappedEventArgs : MessageInteractedEventArgs
    {
        #region Ctor
        /// <summary>
        /// Initializes a new instance o <see cref="MessageTappedEventArgs"/>.
        /// </summary>
        /// <param name="message">The tapped message.</param>
        /// <param name="position">The position of the tap.</param>
        public MessageTappedEventArgs(IMessage message, Point position) : base(message, position)
        {
        }
        #endregion
    }

    /// <summary>
    /// Represents the event arguments that contains the data for double tapped the chat list view.
    /// </summary>
    public sealed class MessageDoubleTappedEventArgs : MessageInteractedEventArgs
    {
        #region Ctor
        /// <summary>
        /// Initialzies a new instance of <see cref="MessageDoubleTappedEventArgs"/> class.
        /// </summary>
        /// <param name="message">The double tapped message.</param>
        /// <param name="position">The position of the double tap.</param>
        public MessageDoubleTappedEventArgs(IMessage message, Point position) : base(message, position)
        {
        }
        #endregion
    }

    /// <summary>
    /// Represents the event arguments that contains the data for long press the chat list view.
    /// </summary>
    public sealed class MessageLongPressedEventArgs : MessageInteractedEventArgs
    {
        #region Ctor
        /// <summary>
        /// Initializes a new instance of <see cref="MessageLongPressedEventArgs"/> class.
        /// </summary>
        /// <param name="message">The long pressed message.</param>
        /// <param name="position">The position of the long press.</param>
        public MessageLongPressedEventArgs(IMessage message, Point position) : base(message, position)
        {
        }
        #endregion
    }
}
