using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Kanban.Internal
{
    /// <summary>
    /// Runs a card's drag across the board. A drag starts on a card of a column that allows
    /// dragging: the card leaves its column, a placeholder takes its slot and a floating copy
    /// follows the point. Over a column that takes the card, the placeholder moves to the slot
    /// under the point; a column of several categories shows its category choice instead. A drop
    /// puts the card in the placeholder's slot (after the last card for a category choice) and,
    /// when that changes its category, sets the card's category, which moves its record. A column
    /// that does not allow drops, or that holds its maximum number of cards, refuses the card: the
    /// drag over it accepts nothing. A refused or canceled drop, or a drag that ends anywhere else,
    /// puts the card back in its slot.
    /// </summary>
    internal class DragAndDropController
    {
        #region Fields

        private WeakReference<ICardViewInfo>? cardViewInfo;

        private CardItemView? draggedCard;

        private DragCardView? dragCardView;

        private KanbanColumn? sourceColumn;

        private int sourceIndex = -1;

        /// <summary>
        /// The column under the drag point, and the card index and point there at the last drag
        /// over it.
        /// </summary>
        private KanbanColumn? targetColumn;

        private int targetIndex = -1;

        private Point targetPosition;

        /// <summary>
        /// The column that shows the card's placeholder in a slot, counted among its cards.
        /// </summary>
        private KanbanColumn? placeholderColumn;

        private bool isDropped;

        #endregion

        #region Constructor

        internal DragAndDropController(ICardViewInfo cardViewInfo)
        {
            CardViewInfo = cardViewInfo;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether a drop is setting a card's category. The board
        /// then moves the card's record but leaves its views to this controller, and clears it.
        /// </summary>
        internal bool IsCategoryChanged { get; set; }

        private ICardViewInfo? CardViewInfo
        {
            get { return cardViewInfo != null && cardViewInfo.TryGetTarget(out var target) ? target : null; }
            set => cardViewInfo = value == null ? null : new WeakReference<ICardViewInfo>(value);
        }

        #endregion

        #region Internal Methods

        internal void ProcessOnDragStarting(CardItemView cardItemView, DragStartingEventArgs e)
        {
            var info = CardViewInfo;
            if (info == null || draggedCard != null)
            {
                e.Cancel = true;
                return;
            }

            info.GetTappedCardDetails(cardItemView.CardDetails, out var column, out var index);
            if (column == null || !column.AllowDrag)
            {
                e.Cancel = true;
                return;
            }

            var args = new KanbanDragStartEventArgs() { SourceColumn = column, SourceIndex = index, Data = KanbanHelper.GetCardData(cardItemView.CardDetails) };
            if (info.RaiseDragStartEvent(args))
            {
                e.Cancel = true;
                return;
            }

#if IOS || MACCATALYST
            KanbanHelper.RemoveDefaultDragShadow(e);
#endif
            draggedCard = cardItemView;
            sourceColumn = targetColumn = column;
            sourceIndex = targetIndex = index;
            isDropped = false;
            dragCardView = new DragCardView(info, cardItemView);
            info.AddDraggableCardView(dragCardView);
            targetPosition = info.GetActualChildPosition(e);
            info.RemoveCardItemView(cardItemView, column, targetPosition, false);
            info.AddCardItemView(cardItemView, column, targetPosition, false);
            placeholderColumn = column;
        }

        internal void ProcessOnDragOver(object sender, DragEventArgs e)
        {
            var info = CardViewInfo;
            if (info == null || draggedCard == null)
            {
                return;
            }

            var position = info.GetActualPosition(e);
            dragCardView?.MoveTo(position);
            info.UpdateScrollOnDrag(info.Bounds, position);
            var childPosition = info.GetActualChildPosition(e);
            info.GetColumnAndCardIndex(position, childPosition, out var column, out var index);
            if (column == null)
            {
                return;
            }

            if (column != targetColumn)
            {
                LeaveColumn(info, childPosition);
                targetColumn = column;
                info.RaiseDragEnterEvent(new KanbanDragEnterEventArgs() { SourceColumn = sourceColumn!, SourceIndex = sourceIndex, Data = GetData(), TargetColumn = column, TargetIndex = index, IsAboveMaximumLimit = IsFull(column) });
            }

            targetIndex = index;
            targetPosition = childPosition;
            var canDrop = CanDrop(column);
            e.AcceptedOperation = canDrop ? DataPackageOperation.Copy : DataPackageOperation.None;
            if (canDrop && column.Categories?.Count > 1)
            {
                RemoveSlotPlaceholder(info);
                info.UpdateMultiCategoryPlaceholderView(column, true);
            }
            else if (canDrop)
            {
                info.AddCardItemView(draggedCard, column, childPosition, false);
                placeholderColumn = column;
            }

            info.RaiseDragOverEvent(new KanbanDragOverEventArgs() { SourceColumn = sourceColumn!, SourceIndex = sourceIndex, Data = GetData(), TargetColumn = column, TargetIndex = index });
        }

        internal void ProcessOnDragLeave(object sender, DragEventArgs e)
        {
            var info = CardViewInfo;
            if (info == null || draggedCard == null || targetColumn == null)
            {
                return;
            }

            // Leaving a card for the column around it, or for another card of it, stays in the column.
            var childPosition = info.GetActualChildPosition(e);
            info.GetColumnAndCardIndex(info.GetActualPosition(e), childPosition, out var column, out _);
            if (column != targetColumn)
            {
                LeaveColumn(info, childPosition);
            }
        }

        internal void ProcessOnDrop(object sender, DropEventArgs e)
        {
            var info = CardViewInfo;
            var column = targetColumn;
            if (info == null || draggedCard == null || column == null || !CanDrop(column))
            {
                return;
            }

            isDropped = true;
            e.Handled = true;
            var model = KanbanHelper.GetActualKanbanModel(draggedCard.CardDetails);
            var current = KanbanHelper.GetActualCardCategory(model, info.ColumnMappingPath ?? string.Empty);
            var category = GetCategory(column, current, sender is KanbanPlaceholderView placeholder ? placeholder.GetCategory(e.GetPosition(placeholder) ?? default) : null);
            info.UpdateMultiCategoryPlaceholderView(column, false);
            var args = new KanbanDragEndEventArgs() { SourceColumn = sourceColumn!, SourceIndex = sourceIndex, Data = GetData(), TargetColumn = column, TargetIndex = targetIndex, TargetCategory = category };
            if (info.RaiseDragEndEvent(args))
            {
                PutBack(info);
                return;
            }

            if (placeholderColumn == column)
            {
                info.RemoveCardItemView(draggedCard, column, targetPosition, true);
                info.AddCardItemView(draggedCard, column, targetPosition, true);
                placeholderColumn = null;
            }
            else
            {
                RemoveSlotPlaceholder(info);
                info.ResetCardItemView(draggedCard, column, column.ItemsCount);
            }

            if (category != null && !Equals(category, current))
            {
                IsCategoryChanged = true;
                SetCategory(model, category, info.ColumnMappingPath);
                IsCategoryChanged = false;
            }
        }

        internal void ProcessOnDropCompleted(CardItemView cardItemView, DropCompletedEventArgs e)
        {
            var info = CardViewInfo;
            if (info == null || draggedCard == null)
            {
                return;
            }

            if (!isDropped)
            {
                info.RaiseDragEndEvent(new KanbanDragEndEventArgs() { SourceColumn = sourceColumn!, SourceIndex = sourceIndex, Data = GetData(), TargetIndex = -1 });
                PutBack(info);
            }

            if (dragCardView != null)
            {
                info.RemoveDraggableCardView(dragCardView);
            }

            Clear();
        }

        internal void Dispose()
        {
            Clear();
            CardViewInfo = null;
        }

        #endregion

        #region Private Methods

        private object GetData()
        {
            return KanbanHelper.GetCardData(draggedCard!.CardDetails);
        }

        /// <summary>
        /// Counts a column's cards, leaving out the dragged card's placeholder.
        /// </summary>
        private int GetCardCount(KanbanColumn column)
        {
            return column.ItemsCount - (column == placeholderColumn ? 1 : 0);
        }

        private bool IsFull(KanbanColumn column)
        {
            return column != sourceColumn && GetCardCount(column) >= column.MaximumLimit;
        }

        private bool CanDrop(KanbanColumn column)
        {
            return (column == sourceColumn || column.AllowDrop) && !IsFull(column);
        }

        /// <summary>
        /// The chosen category; else the card's own where the column holds it; else the column's
        /// first.
        /// </summary>
        private static object? GetCategory(KanbanColumn column, object? current, string? chosen)
        {
            if (!string.IsNullOrEmpty(chosen))
            {
                return column.Categories.FirstOrDefault(category => category?.ToString() == chosen);
            }

            return current != null && column.Categories.Contains(current) ? current : column.Categories.FirstOrDefault();
        }

        private static void SetCategory(KanbanModel model, object category, string? columnMappingPath)
        {
            if (model.Data == null)
            {
                model.Category = category;
                return;
            }

            var property = string.IsNullOrEmpty(columnMappingPath) ? null : KanbanHelper.GetPropertyInfo(model.Data.GetType(), columnMappingPath);
            property?.SetValue(model.Data, category);
        }

        private void LeaveColumn(ICardViewInfo info, Point childPosition)
        {
            var column = targetColumn;
            if (column == null)
            {
                return;
            }

            RemoveSlotPlaceholder(info);
            info.UpdateMultiCategoryPlaceholderView(column, false);
            targetColumn = null;
            info.RaiseDragLeaveEvent(new KanbanDragLeaveEventArgs() { SourceColumn = sourceColumn!, SourceIndex = sourceIndex, Data = GetData(), TargetColumn = column, IsBelowMinimumLimit = column == sourceColumn && GetCardCount(column) < column.MinimumLimit });
        }

        private void RemoveSlotPlaceholder(ICardViewInfo info)
        {
            if (placeholderColumn != null && draggedCard != null)
            {
                info.RemoveCardItemView(draggedCard, placeholderColumn, targetPosition, true);
                placeholderColumn = null;
            }
        }

        /// <summary>
        /// Clears every placeholder and puts the card back in its column at its index.
        /// </summary>
        private void PutBack(ICardViewInfo info)
        {
            if (targetColumn != null)
            {
                info.UpdateMultiCategoryPlaceholderView(targetColumn, false);
            }

            info.RemovePlaceholderView();
            placeholderColumn = null;
            if (draggedCard != null && sourceColumn != null)
            {
                info.ResetCardItemView(draggedCard, sourceColumn, sourceIndex);
            }
        }

        private void Clear()
        {
            draggedCard = null;
            dragCardView = null;
            sourceColumn = null;
            targetColumn = null;
            placeholderColumn = null;
            sourceIndex = targetIndex = -1;
            isDropped = false;
        }

        #endregion
    }
}
