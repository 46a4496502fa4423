namespace Syncfusion.Maui.Chat;

/// <summary>
/// Represents a card to be displayed in a message.
/// </summary>
public sealed class Card : BindableObject
{
}
