using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Kanban.Internal;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// What the drag and drop controller asks of the board: where a drag point falls, moving card
    /// and placeholder views between columns, the floating card, and raising the drag events.
    /// </summary>
    internal interface IDragAndDropInfo
    {
        /// <summary>
        /// Gets the controller that runs the board's card drags.
        /// </summary>
        DragAndDropController? DragAndDropController { get; }

        /// <summary>
        /// Gets the platform view of the board's content, null while it has no handler.
        /// </summary>
        object? PlatformView { get; }

        /// <summary>
        /// Gets the board's bounds, which a drag near their edges scrolls.
        /// </summary>
        Rect Bounds { get; }

        /// <summary>
        /// Shows the floating copy of the dragged card above the columns.
        /// </summary>
        void AddDraggableCardView(DragCardView cardView);

        /// <summary>
        /// Removes the floating copy of the dragged card.
        /// </summary>
        void RemoveDraggableCardView(DragCardView cardView);

        /// <summary>
        /// Scrolls the board and the column under the point while a card is dragged near an edge.
        /// </summary>
        void UpdateScrollOnDrag(Rect bounds, Point position);

        /// <summary>
        /// Gets the drag point relative to the board.
        /// </summary>
        Point GetActualPosition(DragEventArgs args);

        /// <summary>
        /// Gets the drag point relative to the cards of the column under it.
        /// </summary>
        Point GetActualChildPosition(DragEventArgs args);

        /// <summary>
        /// Gets the point where a drag starts, relative to the cards of its column.
        /// </summary>
        Point GetActualChildPosition(DragStartingEventArgs args);

        /// <summary>
        /// Takes a card, or the placeholder standing in for it, out of a column.
        /// </summary>
        void RemoveCardItemView(CardItemView cardItem, KanbanColumn column, Point position, bool isAnimated);

        /// <summary>
        /// Removes the placeholders of every column.
        /// </summary>
        void RemovePlaceholderView();

        /// <summary>
        /// Shows the placeholder of a card in a column at a point, or puts the card in the
        /// placeholder's slot.
        /// </summary>
        void AddCardItemView(CardItemView cardItem, KanbanColumn column, Point position, bool isAnimated);

        /// <summary>
        /// Shows or hides the category choice of a column that holds more than one category.
        /// </summary>
        void UpdateMultiCategoryPlaceholderView(KanbanColumn column, bool canShow);

        /// <summary>
        /// Puts a card back into a column at an index.
        /// </summary>
        void ResetCardItemView(CardItemView cardItem, KanbanColumn column, int cardIndex);

        /// <summary>
        /// Resets the card views of every column after a failed update.
        /// </summary>
        void ResetCardItemView();

        /// <summary>
        /// Raises <see cref="SfKanban.DragEnter"/>; returns whether it was canceled.
        /// </summary>
        bool RaiseDragEnterEvent(KanbanDragEnterEventArgs args);

        /// <summary>
        /// Raises <see cref="SfKanban.DragStart"/>; returns whether it was canceled.
        /// </summary>
        bool RaiseDragStartEvent(KanbanDragStartEventArgs args);

        /// <summary>
        /// Raises <see cref="SfKanban.DragOver"/>; returns whether it was canceled.
        /// </summary>
        bool RaiseDragOverEvent(KanbanDragOverEventArgs args);

        /// <summary>
        /// Raises <see cref="SfKanban.DragLeave"/>.
        /// </summary>
        void RaiseDragLeaveEvent(KanbanDragLeaveEventArgs args);

        /// <summary>
        /// Raises <see cref="SfKanban.DragEnd"/>; returns whether it was canceled.
        /// </summary>
        bool RaiseDragEndEvent(KanbanDragEndEventArgs args);

        /// <summary>
        /// Gets the column under a board point and the card index under a point of its cards.
        /// </summary>
        void GetColumnAndCardIndex(Point position, Point childPosition, out KanbanColumn? column, out int cardIndex);
    }

    /// <summary>
    /// What a card view asks of the board: its template, its direction, where a card stands and
    /// raising the tapped event.
    /// </summary>
    internal interface ICardViewInfo : IDragAndDropInfo
    {
        /// <summary>
        /// Gets a value indicating whether the board lays out right to left.
        /// </summary>
        bool IsRTL { get; }

        /// <summary>
        /// Gets the template of the cards, null for the default card.
        /// </summary>
        DataTemplate? CardTemplate { get; }

        /// <summary>
        /// Gets the name of the item property that holds a card's category.
        /// </summary>
        string? ColumnMappingPath { get; }

        /// <summary>
        /// Raises <see cref="SfKanban.CardTapped"/>.
        /// </summary>
        void RaiseCardTappedEvent(KanbanCardTappedEventArgs args);

        /// <summary>
        /// Gets the column that shows a card and the card's index there.
        /// </summary>
        void GetTappedCardDetails(object item, out KanbanColumn? column, out int cardIndex);
    }

    /// <summary>
    /// What the column views ask of the board: the column size and the header's template and
    /// height limits.
    /// </summary>
    internal interface IKanbanInfo : ICardViewInfo
    {
        /// <summary>
        /// Gets the width of an expanded column.
        /// </summary>
        double InternalColumnWidth { get; }

        /// <summary>
        /// Gets the height of the columns.
        /// </summary>
        double ActualColumnHeight { get; }

        /// <summary>
        /// Gets the template of the column headers, null for the default header.
        /// </summary>
        DataTemplate? HeaderTemplate { get; }

        /// <summary>
        /// Gets the least height of a column header.
        /// </summary>
        double MinimumHeaderHeight { get; }

        /// <summary>
        /// Gets the greatest height of a column header.
        /// </summary>
        double MaximumHeaderHeight { get; }
    }
}
