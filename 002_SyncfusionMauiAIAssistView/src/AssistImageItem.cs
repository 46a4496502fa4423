using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents an assist item displaying an image.
    /// </summary>
    public sealed class AssistImageItem : AssistItem
    {
    }
}
