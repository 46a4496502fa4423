using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Kanban.Internal
{
    /// <summary>
    /// The floating copy of a dragged card: the same card, the dragged card's size, centred on the
    /// drag point in the board's drag layer. It takes no input.
    /// </summary>
    internal class DragCardView : SfContentView
    {
        internal DragCardView(ICardViewInfo cardViewInfo, CardItemView cardItemView)
        {
            IgnoreSafeArea = true;
            InputTransparent = true;
            Content = new CardItemView(cardViewInfo, cardItemView.CardDetails);
            AbsoluteLayout.SetLayoutBounds(this, new Rect(0, 0, Math.Max(0, cardItemView.Width), Math.Max(0, cardItemView.Height)));
        }

        /// <summary>
        /// Centres the card on a point of the board.
        /// </summary>
        internal void MoveTo(Point position)
        {
            var bounds = AbsoluteLayout.GetLayoutBounds(this);
            AbsoluteLayout.SetLayoutBounds(this, new Rect(position.X - (bounds.Width / 2), position.Y - (bounds.Height / 2), bounds.Width, bounds.Height));
        }
    }
}
