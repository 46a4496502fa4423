// Stand-in for Syncfusion.Maui.ListView: the values a list view is set up with (selection,
// drag, load-more and layout), the data of its selection changes, the view that holds an item and
// the drag indicator an item template places. A touch that the host or a test delivers to a drag
// indicator drags its item: it moves one place for each item height it is moved down or up.
using System.Collections.ObjectModel;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// How many items can be selected.
    /// </summary>
    public enum SelectionMode
    {
        /// <summary>None.</summary>
        None,

        /// <summary>One; selecting another replaces it.</summary>
        Single,

        /// <summary>One; selecting it again deselects it.</summary>
        SingleDeselect,

        /// <summary>Any number; selecting an item again deselects it.</summary>
        Multiple,

        /// <summary>Any number with modifier keys; a plain selection replaces the others.</summary>
        Extended,
    }

    /// <summary>
    /// The gesture that selects an item.
    /// </summary>
    public enum TouchGesture
    {
        /// <summary>A tap.</summary>
        Tap,

        /// <summary>A long press.</summary>
        LongPress,
    }

    /// <summary>
    /// How an item's drag starts.
    /// </summary>
    [Flags]
    public enum DragStartMode
    {
        /// <summary>Items are not dragged.</summary>
        None = 0,

        /// <summary>A long press on the item.</summary>
        OnHold = 1,

        /// <summary>A touch on the item's drag indicator.</summary>
        OnDragIndicator = 2,
    }

    /// <summary>
    /// When more items are asked for.
    /// </summary>
    public enum LoadMoreOption
    {
        /// <summary>Never.</summary>
        None,

        /// <summary>When the load-more button is tapped.</summary>
        Manual,

        /// <summary>When the last item is reached.</summary>
        Auto,

        /// <summary>When the list is scrolled to its last item.</summary>
        AutoOnScroll,
    }

    /// <summary>
    /// Where the load-more button shows.
    /// </summary>
    public enum LoadMorePosition
    {
        /// <summary>Above the items.</summary>
        Top,

        /// <summary>Below the items.</summary>
        Bottom,
    }

    /// <summary>
    /// How a list view lays out its items.
    /// </summary>
    public abstract class ItemsLayout
    {
    }

    /// <summary>
    /// Items one under another.
    /// </summary>
    public class LinearLayout : ItemsLayout
    {
    }

    /// <summary>
    /// Items in rows of columns.
    /// </summary>
    public class GridLayout : ItemsLayout
    {
        /// <summary>Gets or sets the number of columns.</summary>
        public int SpanCount { get; set; } = 2;
    }

    /// <summary>
    /// A change of the selected items.
    /// </summary>
    public class ItemSelectionChangedEventArgs : EventArgs
    {
        /// <summary>Gets the items newly selected.</summary>
        public IReadOnlyList<object> AddedItems { get; internal set; } = Array.Empty<object>();

        /// <summary>Gets the items no longer selected.</summary>
        public IReadOnlyList<object> RemovedItems { get; internal set; } = Array.Empty<object>();
    }

    /// <summary>
    /// The view that holds an item's view, and its swipe view while it is swiped.
    /// </summary>
    public class ListViewItem : Grid
    {
    }

    /// <summary>
    /// The part of an item's view that drags the item.
    /// </summary>
    public class DragIndicatorView : ContentView, ITouchListener
    {
        private Point start;

        /// <summary>
        /// Initializes a new instance of the <see cref="DragIndicatorView"/> class.
        /// </summary>
        public DragIndicatorView()
        {
            this.AddTouchListener(this);
        }

        /// <summary>Gets or sets the list view whose item this indicator drags.</summary>
        public SfListView? ListView { get; set; }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (this.ListView == null || !this.ListView.DragStartMode.HasFlag(DragStartMode.OnDragIndicator))
            {
                return;
            }

            if (e.Action == PointerActions.Pressed)
            {
                this.start = e.TouchPoint;
            }
            else if (e.Action == PointerActions.Released)
            {
                this.ListView.Drop(this.BindingContext, e.TouchPoint.Y - this.start.Y);
            }
        }
    }
}
