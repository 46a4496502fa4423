using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents a card element displayed within an AI response message in the assist view.
    /// </summary>
    public sealed class Card : BindableObject
    {
    }
}
