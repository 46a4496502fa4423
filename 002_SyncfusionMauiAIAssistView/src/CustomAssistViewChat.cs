/*
 * Gives the abstract chat view a sealed, concrete form that can be instantiated, adding no
 * behavior of its own.
 */
namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// The primary constructor passes the assist view to the base constructor, which sets up the
    /// list view, data source and bindings.
    /// </summary>
    internal sealed class CustomAssistViewChat(SfAIAssistView e) : AssistViewChat(e)
    {
    }
}
