using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// Represents a card view.
    /// </summary>
    internal sealed class ResponseCardView : ContentView
    {
    }
}
