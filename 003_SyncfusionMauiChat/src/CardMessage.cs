namespace Syncfusion.Maui.Chat;

/// <summary>
/// Represents a class that contains properties related to card message.
/// </summary>
public sealed class CardMessage : TextMessage
{
}
