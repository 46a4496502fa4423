using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents the avatar view of a response item. 
    /// </summary>
    public sealed class ResponseAvatarView : ContentView
    {
    }
}
