namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// A message of a conversation.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Gets or sets the author of the message.
        /// </summary>
        Author Author { get; set; }

        /// <summary>
        /// Gets or sets the time of the message.
        /// </summary>
        DateTime DateTime { get; set; }
    }

    /// <summary>
    /// A message with a text.
    /// </summary>
    public interface ITextMessage : IMessage
    {
        /// <summary>
        /// Gets or sets the text of the message.
        /// </summary>
        string Text { get; set; }
    }

    /// <summary>
    /// A message that asks for a date on a calendar.
    /// </summary>
    public interface ICalendarMessage : ITextMessage
    {
    }

    /// <summary>
    /// A message that shows cards.
    /// </summary>
    public interface ICardMessage : ITextMessage
    {
    }

    /// <summary>
    /// A message that asks for a date with a date picker.
    /// </summary>
    public interface IDatePickerMessage : ITextMessage
    {
    }

    /// <summary>
    /// A message with a link.
    /// </summary>
    public interface IHyperlinkMessage : ITextMessage
    {
    }

    /// <summary>
    /// A message with an image.
    /// </summary>
    public interface IImageMessage : ITextMessage
    {
    }
}
