// Stand-in for Syncfusion.Maui.Cards: a card. It hosts its content. Nothing is drawn.
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Cards
{
    /// <summary>
    /// A card that shows one view.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class SfCardView : SfContentView
    {
    }
}
