namespace Syncfusion.Maui.Chat;

/// <summary>
/// A class that represents a card button.
/// </summary>
public sealed class CardButton : BindableObject
{
}
