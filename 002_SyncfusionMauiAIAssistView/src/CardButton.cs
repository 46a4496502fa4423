using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents a button element displayed within an AI response message in the assist view.
    /// </summary>
    public sealed class CardButton : BindableObject
    {
    }
}
