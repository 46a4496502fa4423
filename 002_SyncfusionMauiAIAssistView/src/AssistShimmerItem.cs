/*
 * Declares an internal sealed type with no fields, carrying nothing beyond an empty parameterless
 * constructor.
 */
namespace Syncfusion.Maui.AIAssistView
{
    internal sealed class AssistShimmerItem
    {
        public AssistShimmerItem()
        {
        }
    }
}
