namespace Syncfusion.Maui.Chat;

/// <summary>
/// The view of a card's button.
/// </summary>
internal class CardButtonView : ContentView
{
}
