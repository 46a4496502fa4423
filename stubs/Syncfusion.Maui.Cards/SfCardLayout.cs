// Stand-in for Syncfusion.Maui.Cards: the card layout. It stacks its cards with one in front; a
// swipe that the host or a test delivers (a touch pressed, then released far enough the layout's
// swipe way) sends the front card behind the others and brings the next one to the front.
// Nothing is drawn.
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Cards
{
    /// <summary>
    /// The way a card is swiped off the front.
    /// </summary>
    public enum CardSwipeDirection
    {
        /// <summary>To the left.</summary>
        Left,

        /// <summary>To the right.</summary>
        Right,

        /// <summary>Up.</summary>
        Top,

        /// <summary>Down.</summary>
        Bottom,
    }

    /// <summary>
    /// A stack of cards, one in front, that are swiped through.
    /// </summary>
    public class SfCardLayout : SfView, ITouchListener
    {
        // How far a touch has to travel the swipe way for the front card to go.
        private const double SwipeDistance = 40;

        /// <summary>Identifies the <see cref="SwipeDirection"/> bindable property.</summary>
        public static readonly BindableProperty SwipeDirectionProperty =
            BindableProperty.Create(nameof(SwipeDirection), typeof(CardSwipeDirection), typeof(SfCardLayout), CardSwipeDirection.Left);

        /// <summary>Identifies the <see cref="VisibleIndex"/> bindable property.</summary>
        public static readonly BindableProperty VisibleIndexProperty =
            BindableProperty.Create(nameof(VisibleIndex), typeof(int), typeof(SfCardLayout), 0, BindingMode.TwoWay);

        private Point? pressedAt;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfCardLayout"/> class.
        /// </summary>
        public SfCardLayout()
        {
            this.AddTouchListener(this);
        }

        /// <summary>Gets or sets the way the front card is swiped off.</summary>
        public CardSwipeDirection SwipeDirection
        {
            get => (CardSwipeDirection)this.GetValue(SwipeDirectionProperty);
            set => this.SetValue(SwipeDirectionProperty, value);
        }

        /// <summary>Gets or sets the index of the card in front.</summary>
        public int VisibleIndex
        {
            get => (int)this.GetValue(VisibleIndexProperty);
            set => this.SetValue(VisibleIndexProperty, value);
        }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (e.Action == PointerActions.Pressed)
            {
                this.pressedAt = e.TouchPoint;
            }
            else if (e.Action == PointerActions.Released && this.pressedAt is Point start)
            {
                this.pressedAt = null;
                var end = e.TouchPoint;
                var travelled = this.SwipeDirection switch
                {
                    CardSwipeDirection.Left => start.X - end.X,
                    CardSwipeDirection.Right => end.X - start.X,
                    CardSwipeDirection.Top => start.Y - end.Y,
                    _ => end.Y - start.Y,
                };
                if (this.IsEnabled && travelled >= SwipeDistance && this.Children.Count > 0)
                {
                    this.VisibleIndex = (this.VisibleIndex + 1) % this.Children.Count;
                }
            }
            else if (e.Action == PointerActions.Cancelled)
            {
                this.pressedAt = null;
            }
        }
    }
}
