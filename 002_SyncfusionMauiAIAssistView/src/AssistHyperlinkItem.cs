namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents an assist item that displays a hyperlink.
    /// </summary>
    public sealed class AssistHyperlinkItem : AssistItem
    {
    }
}
