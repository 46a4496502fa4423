/*
 * Keeps one Kanban column's card views stacked vertically and shows a drop placeholder while a
 * card is dragged. Callers edit the cardItemViews collection, and its change events are passed
 * through the view's dispatcher so that Children mirrors them. currentCardIndex is shared between
 * the drag methods and that mirroring step: it is set just before an insert, and it decides where
 * the new child lands. Measure and arrange stack the children with cardPadding above and below
 * each one. When the column is empty, it shows either a no-card template view or a drawn localized
 * text.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Graphics.Internals;
using ViewFlowDirection = Microsoft.Maui.FlowDirection;

namespace Syncfusion.Maui.Kanban
{
    internal class CardItemLayout : SfView
    {
        private View? placeholderView;

        private View? noCardTemplateView;

        private DataTemplate? noCardTemplate;

        private object? columnDetails;

        /// <summary>
        /// Space above and below every card, so consecutive cards are 12 apart and each card takes
        /// up its height plus 12.
        /// </summary>
        private double cardPadding = 6;

        /// <summary>
        /// Position used for the next mirrored insert into Children and for the placeholder; -1
        /// means append at the end.
        /// </summary>
        private int currentCardIndex = -1;

        private ObservableCollection<object>? itemSource;

        /// <summary>
        /// Source of truth for the card order; Children is updated from its CollectionChanged
        /// events rather than edited directly.
        /// </summary>
        private ObservableCollection<View>? cardItemViews = null;

        private KanbanCardStyle kanbanCardStyle;

        /// <summary>
        /// Held weakly so this layout does not keep the controller alive; the property yields null
        /// once the target has been collected.
        /// </summary>
        private WeakReference<ICardViewInfo>? cardViewInfo;

        internal CardItemLayout(ICardViewInfo cardViewController, ObservableCollection<object>? itemSource)
        {
            IgnoreSafeArea = true;
            CardViewInfo = cardViewController;
            this.itemSource = itemSource;
            DrawingOrder = DrawingOrder.AboveContent;
            kanbanCardStyle = new KanbanCardStyle();
            cardItemViews = new ObservableCollection<View>();
            // Removing the handler before adding it keeps the subscription to exactly one.
            cardItemViews.CollectionChanged -= OnCardItemViewsCollectionChanged;
            cardItemViews.CollectionChanged += OnCardItemViewsCollectionChanged;
            // Drag events over this column go to the controller's drag-and-drop logic with this
            // layout as the target.
            var dropGestureRecognizer = new DropGestureRecognizer();
            dropGestureRecognizer.DragOver += OnCardDragOver;
            dropGestureRecognizer.DragLeave += OnCardDragLeave;
            dropGestureRecognizer.Drop += OnCardDrop;
            GestureRecognizers.Add(dropGestureRecognizer);
        }

        internal ICardViewInfo? CardViewInfo
        {
            get => cardViewInfo != null && cardViewInfo.TryGetTarget(out ICardViewInfo? target) ? target : null;
            set => cardViewInfo = (value == null) ? null : new WeakReference<ICardViewInfo>(value);
        }

        #region Internal Methods

        internal void UpdateItemSource(ObservableCollection<object> itemSource)
        {
            // Also returns when the layout was built with a null source, or when both sources hold
            // equal items in the same order, so no views are rebuilt.
            if (this.itemSource == null || itemSource == null || this.itemSource.SequenceEqual(itemSource))
                return;

            this.itemSource = itemSource;
            // Clear raises a Reset, which removes all Children before the views are regenerated.
            cardItemViews?.Clear();
            GenerateCardViews();
        }

        /// <summary>
        /// The flag selects between two cases. If it is set, only the placeholder is removed and
        /// its slot is remembered for AddCardItemView. Otherwise the dragged view and any
        /// placeholder are removed, unless the pointer still maps to the placeholder's current
        /// slot.
        /// </summary>
        internal void RemoveCardItemView(CardItemView view, Point point, bool isPlaceholderViewInCardItemViews)
        {
            if (cardItemViews == null) return;

            var placeholderView = cardItemViews.OfType<KanbanPlaceholderView>().FirstOrDefault();

            if (isPlaceholderViewInCardItemViews && placeholderView != null)
            {
                currentCardIndex = cardItemViews.IndexOf(placeholderView);
                cardItemViews.Remove(placeholderView);
                InvalidateMeasure();
                return;
            }

            var calculatedIndex = GetCurrentCardIndex(point);
            var cardCount = GetCardItemsCount();
            // Clamps the hit index to 0..count. GetCurrentCardIndex returns Count+1 for a point
            // below the last card, so with 2 cards that becomes 2.
            calculatedIndex = Math.Max(0, Math.Min(calculatedIndex, cardCount));

            // The pointer is still over the slot the placeholder already occupies, so the layout
            // is left unchanged.
            if (placeholderView != null && currentCardIndex == calculatedIndex)
                return;

            if (cardItemViews.Contains(view))
            {
                currentCardIndex = cardItemViews.IndexOf(view);
                cardItemViews.Remove(view);
            }

            if (placeholderView != null)
            {
                currentCardIndex = cardItemViews.IndexOf(placeholderView);
                cardItemViews.Remove(placeholderView);
            }

            InvalidateMeasure();
        }

        /// <summary>
        /// Records the dragged view's former index so a later reinsert can put it back in the same
        /// place.
        /// </summary>
        internal void RemoveDraggedCardView(CardItemView view)
        {
            if (cardItemViews != null && cardItemViews.Contains(view))
            {
                currentCardIndex = cardItemViews.IndexOf(view);
                cardItemViews.Remove(view);
            }
        }

        internal void RemovePlaceholderView()
        {
            if (cardItemViews == null || cardItemViews.Count == 0) return;

            // Copied to a list first, because removing items from the collection while enumerating
            // it directly would throw.
            var placeholderViews = cardItemViews.OfType<KanbanPlaceholderView>().ToList();

            foreach (var view in placeholderViews)
            {
                cardItemViews.Remove(view);
            }
        }

        /// <summary>
        /// With the flag set, the view is reinserted at the slot RemoveCardItemView recorded.
        /// Otherwise the placeholder is moved to the slot under the pointer.
        /// </summary>
        internal void AddCardItemView(CardItemView view, Point point, bool isPlaceholderViewInCardItemViews)
        {
            if (isPlaceholderViewInCardItemViews)
            {
                if (currentCardIndex == -1) return;

                cardItemViews?.Insert(currentCardIndex, view);
                InvalidateMeasure();
            }
            else
            {
                var placeholderView = cardItemViews?.OfType<KanbanPlaceholderView>().FirstOrDefault();

                var calculatedCardIndex = GetCurrentCardIndex(point);
                var cardCount = GetCardItemsCount();
                calculatedCardIndex = Math.Max(0, Math.Min(calculatedCardIndex, cardCount));

                if (placeholderView != null && currentCardIndex == calculatedCardIndex
                                            && !isPlaceholderViewInCardItemViews)
                    return;

                if (placeholderView != null)
                {
                    cardItemViews?.Remove(placeholderView);
                }

                // Corrects for the placeholder just removed. With three items including a
                // placeholder, a point below them gives 4, clamped to 3; after the removal Count
                // is 2, so the index becomes 2.
                currentCardIndex = (calculatedCardIndex > cardItemViews?.Count) ? calculatedCardIndex - 1 : calculatedCardIndex;
                // The placeholder copies the dragged card's size so the column does not jump when
                // the card is dropped.
                AddPlaceholderView(view.Bounds.Size);
                InvalidateMeasure();
            }
        }

        internal void ResetCardItemView(CardItemView draggedView, int index)
        {
            if (draggedView == null || index == -1) return;
            // Set before Insert because the mirrored Children insert reads currentCardIndex, not
            // the collection index.
            currentCardIndex = index;
            cardItemViews?.Insert(index, draggedView);
        }

        /// <summary>
        /// The count includes any placeholder views in the collection.
        /// </summary>
        internal int GetCardItemsCount()
        {
            if (cardItemViews == null || cardItemViews.Count == 0)
                return 0;

            return cardItemViews.Count;
        }

        internal void UpdatePlaceholderView(KanbanColumn actualColumn)
        {
            if (placeholderView is KanbanPlaceholderView kanbanPlaceholderView)
            {
                kanbanPlaceholderView.ActualColumn = actualColumn;
                // Also stored as columnDetails so placeholders created later carry the same
                // column.
                columnDetails = actualColumn;
            }
        }

        internal void UpdateNoCardsCountText(int count)
        {
            // Only counts of 0 or 1 redraw, since only then can the drawn "no item" text appear or
            // disappear.
            if (count <= 1)
                InvalidateDrawable();
        }

        internal void UpdateNoCardTemplateView(DataTemplate? noCardtemplate, object columnDetails)
        {
            // Compared by reference; when the template is unchanged, columnDetails is not updated
            // either.
            if (this.noCardTemplate == noCardtemplate)
                return;

            this.noCardTemplate = noCardtemplate;
            this.columnDetails = columnDetails;

            if (this.noCardTemplate == null)
            {
                RemoveNoCardTemplateView();
            }

            InvalidateMeasure();
        }

        internal void ResetCardItemView(CardItemView v, bool shouldAddAtTapped = false)
        {
            if (cardItemViews == null || v == null) return;

            RemovePlaceholderView();

            // Removing and reinserting at the same index raises a Remove and then an Add, which
            // rebuilds this child. The mirrored add is placed at currentCardIndex, or appended
            // when that is -1.
            if (shouldAddAtTapped && cardItemViews.Contains(v))
            {
                var index = cardItemViews.IndexOf(v);
                cardItemViews.Remove(v);
                cardItemViews.Insert(index, v);
            }

            if (!shouldAddAtTapped && cardItemViews.Contains(v))
            {
                cardItemViews.Remove(v);
            }
        }

        /// <summary>
        /// Adds up each card's height plus 12 until the total passes point.Y. With heights 100 and
        /// 80 the running totals are 112 and 204, so Y=150 gives 1. A point below every card gives
        /// Count+1 (3 here), and an empty list gives -1. With isActualIndex the result is limited
        /// to the last card (1 here); an empty list then yields 0.
        /// </summary>
        internal int GetCurrentCardIndex(Point point, bool isActualIndex = false)
        {
            int cardIndex = -1;
            if (cardItemViews is null) return cardIndex;

            var height = 0.0;
            for (var i = 0; i < cardItemViews.Count; i++)
            {
                View view = cardItemViews[i];
                height += view.Height + (cardPadding * 2);

                if (point.Y < height)
                {
                    cardIndex = i;
                    break;
                }
            }

            if (cardIndex == -1 && cardItemViews.Count > 0)
            {
                cardIndex = cardItemViews.Count + 1;
            }

            if (isActualIndex)
            {
                var cardCount = GetCardItemsCount();

                if (cardIndex >= cardCount)
                {
                    cardIndex = cardCount - 1;
                }
                cardIndex = Math.Max(0, Math.Min(cardIndex, cardCount));
                return cardIndex;
            }
            return cardIndex;
        }

        internal int GetTappedCardIndex(object? itemSource)
        {
            int cardIndex = -1;
            if (itemSource == null) return cardIndex;

            foreach (var child in Children)
            {
                var cardItem = child as CardItemView;
                // Compares by object reference; if more than one child matches, the last match
                // wins, and -1 means there was no match.
                if (cardItem != null && itemSource == cardItem.CardDetails)
                {
                    cardIndex = Children.IndexOf(cardItem);
                }
            }

            return cardIndex;
        }

        internal void UpdateCardItemViews()
        {
            if (Children == null || Children.Count == 0) return;

            foreach (var view in Children)
            {
                CardItemView? cardItemView = view as CardItemView;
                // Children that are not CardItemView, such as a placeholder or the template view,
                // are skipped.
                cardItemView?.UpdateCardItemViews();
            }
        }

        #endregion

        #region Protected Methods

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            base.OnDraw(canvas, dirtyRect);

            var cardItemsCount = GetCardItemsCount();
            if (cardItemsCount > 0)
            {
                // A template view left over from an empty state is dropped as soon as cards exist.
                RemoveNoCardTemplateView();
            }
            else
            {
                // When a no-card template exists it shows the empty state, so no text is drawn.
                if (noCardTemplate != null) return;

                var content = SfKanbanResources.GetLocalizedString("NoItem") ?? string.Empty;
                canvas.SaveState();
                canvas.Antialias= true;
                var placeholderStyle = new KanbanPlaceholderStyle();
                var textstyle = new KanbanTextStyle() { TextColor = placeholderStyle.TextStyle!.TextColor };
                var size = content.Measure(textstyle);
                // Centers the measured text in the dirty rectangle. With a width of 200 and a text
                // width of 60, the text starts 70 in from the rectangle's X.
                var xPos = dirtyRect.X + ((dirtyRect.Width - size.Width) / 2);
                var yPos = dirtyRect.Y + ((dirtyRect.Height - size.Height) / 2);
                canvas.DrawText(content, new Rect(xPos, yPos, size.Width, size.Height), HorizontalAlignment.Center, VerticalAlignment.Center, textstyle, Microsoft.Maui.LineBreakMode.WordWrap, null);
                canvas.RestoreState();
            }
        }

        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            if (Children.Count == 0)
            {
                // Creating the template view here means an empty column gets its template on the
                // next measure pass.
                InitializeNoCardTemplateView();
            }

            double totalHeight = 0;

            foreach (var view in Children)
            {
                var size = view.Measure(widthConstraint, heightConstraint);
                totalHeight += size.Height + (2 * cardPadding);
            }

            // Width follows the constraint; height is the sum of every child's height plus 12
            // each. Heights of 100 and 80 give 204.
            return new Size(widthConstraint, totalHeight);
        }

        protected override Size ArrangeContent(Rect bounds)
        {
            double x = 0;
            double y = cardPadding;
            foreach (var view in Children)
            {
                if (view == noCardTemplateView)
                {
                    // The template view fills the whole bounds and does not advance the stacking
                    // offset.
                    view.Arrange(bounds);
                    continue;
                }
                var height = view.DesiredSize;

                if (view.DesiredSize.IsZero)
                {
                    // Children not yet measured are measured here so they still get a non-zero
                    // height.
                    height = view.Measure(bounds.Width, bounds.Height);
                }

                // Cards start at y=6. With heights 100 and 80, the second card starts at
                // 6+100+12=118.
                view.Arrange(new Rect(x, y, bounds.Width, height.Height));
                y += height.Height + (2 * cardPadding);
            }

            return new Size(bounds.Width, bounds.Height);
        }

        #endregion

        #region Private Methods

        private void GenerateCardViews()
        {
            if (itemSource?.Count == 0)
                cardItemViews?.Clear();

            if (CardViewInfo != null && itemSource != null)
            {
                foreach (var cardIndex in itemSource)
                {
                    // Creates one card view per source item; each Add is mirrored into Children.
                    var view = new CardItemView(CardViewInfo, cardIndex);
                    cardItemViews?.Add(view);
                }
            }
        }

        private void InitializeNoCardTemplateView()
        {
            // Skips creation without a controller or template, and when the template view is
            // already a child, which avoids duplicates.
            if (CardViewInfo == null || noCardTemplate == null || (noCardTemplateView != null && Children.Contains(noCardTemplateView)))
                return;

            noCardTemplateView = KanbanHelper.CreateTemplateView(noCardTemplate, columnDetails, CardViewInfo.IsRTL);
            Children.Add(noCardTemplateView);
        }

        /// <summary>
        /// An add appends to the collection but places the Child at index, or at the end for the
        /// default -1. A removal finds the first card whose details are the same object reference.
        /// </summary>
        internal void UpdateCardItemView(object? cardDetails, bool isAddOperation, int index = -1)
        {
            CardItemView? cardItemView = null;
            if (CardViewInfo != null && isAddOperation)
            {
                cardItemView = new CardItemView(CardViewInfo, cardDetails);
                currentCardIndex = index;
                cardItemViews?.Add(cardItemView);
            }
            else
            {
                cardItemView = cardItemViews?.OfType<CardItemView>().FirstOrDefault(cardItemView => cardItemView.CardDetails == cardDetails);
                if (cardItemView != null)
                {
                    cardItemViews?.Remove(cardItemView);
                }
                InvalidateMeasure();
            }
        }

        internal void ClearCardItemViews()
        {
            // When the collection is null, the null-conditional comparison is false, so the method
            // goes on.
            if (cardItemViews?.Count == 0) return;

            // itemSource is the instance handed to this layout, so this also empties it for any
            // other holder.
            itemSource?.Clear();
            cardItemViews?.Clear();
            InvalidateMeasure();
        }

        private void RemoveNoCardTemplateView()
        {
            if (noCardTemplateView == null || !this.Contains(noCardTemplateView))
                return;

            Remove(noCardTemplateView);

            if (noCardTemplateView.Handler != null && noCardTemplateView.Handler.PlatformView != null)
            {
                noCardTemplateView.Handler.DisconnectHandler();
            }
            // Cleared so InitializeNoCardTemplateView can build a new one when the column becomes
            // empty again.
            noCardTemplateView = null;
        }

        /// <summary>
        /// Hides the base Dispose. Events are detached first, then the owned views are released and
        /// their handlers disconnected, and finally the references are dropped.
        /// </summary>
        internal new void Dispose()
        {
            UnWireEvents();

            if (itemSource != null)
            {
                itemSource.Clear();
                itemSource = null;
            }

            if (placeholderView != null)
            {
                placeholderView.Handler?.DisconnectHandler();
                placeholderView = null;
            }

            RemoveNoCardTemplateView();

            if (cardItemViews != null)
            {
                foreach (CardItemView cardItemView in cardItemViews)
                {
                    cardItemView.Dispose();
                    cardItemView.Handler?.DisconnectHandler();
                }

                cardItemViews.Clear();
                cardItemViews = null;
            }

            if (Children != null)
            {
                // Children is cleared directly as well, because updates that come from collection
                // events arrive only later through the dispatcher.
                Children.Clear();
            }

            if (CardViewInfo != null)
            {
                CardViewInfo = null;
            }

            if (noCardTemplate != null)
            {
                noCardTemplate = null;
            }

            if (columnDetails != null)
            {
                columnDetails = null;
            }
        }

        private void AddPlaceholderView(Size cardSize)
        {
            // Uses the stored column so the placeholder knows which column it belongs to.
            placeholderView = new KanbanPlaceholderView(CardViewInfo!,false) { ActualColumn = columnDetails as KanbanColumn };
            placeholderView.WidthRequest = cardSize.Width;
            placeholderView.HeightRequest = cardSize.Height;

            if (currentCardIndex == -1)
            {
                cardItemViews?.Add(placeholderView);
            }
            else
            {
                cardItemViews?.Insert(currentCardIndex, placeholderView);
            }
        }

        private void OnCardDragOver(object? sender, DragEventArgs e)
        {
            CardViewInfo?.DragAndDropController?.ProcessOnDragOver(this, e);
        }

        private void OnCardDragLeave(object? sender, DragEventArgs e)
        {
            CardViewInfo?.DragAndDropController?.ProcessOnDragLeave(this, e);
        }

        private void OnCardDrop(object? sender, DropEventArgs e)
        {
            CardViewInfo?.DragAndDropController?.ProcessOnDrop(this, e);
        }

        private void OnCardItemViewsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            HandleCardDragDrop(e);
        }

        /// <summary>
        /// Add and Remove events are mirrored item by item. Any other action, including the Reset
        /// from Clear, removes all Children.
        /// </summary>
        private void UpdateCardItemViewCollection(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                AddCardItemViews(e.NewItems);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                RemoveCardItemViews(e.OldItems);
            }
            else
            {
                ResetCardItemViews();
            }
        }

        private void AddCardItemViews(IList cardItemViews)
        {
            foreach (View view in cardItemViews)
            {
                // A view already present is not added a second time.
                if (Children.Contains(view))
                    continue;

                if (currentCardIndex == -1)
                {
                    Children.Add(view);
                }
                else
                {
                    // The insert uses the shared currentCardIndex as it is when this callback
                    // runs, not the event's starting index.
                    Children.Insert(currentCardIndex, view);
                }
            }
        }

        private void RemoveCardItemViews(IList cardItemViews)
        {
            foreach (View view in cardItemViews)
            {
                if (Children.Contains(view))
                {
                    Children.Remove(view);
                }
            }
        }

        private void ResetCardItemViews()
        {
            int childrenCount = Children.Count;
            if (childrenCount == 0)
                return;

            // Returns insert positions to append mode once the list is rebuilt from empty.
            currentCardIndex = -1;
            // Removes from the end so the remaining indices stay valid during the loop.
            for (int i = childrenCount - 1; i >= 0; i--)
            {
                Children.RemoveAt(i);
            }
        }

        private async void HandleCardDragDrop(NotifyCollectionChangedEventArgs e)
        {
            // Work is run through the view's dispatcher. Any exception while mirroring is caught
            // and handed to the controller's ResetCardItemView, so it does not escape this async
            // void method.
            await Dispatcher.DispatchAsync(() =>
            {
                try
                {
                    UpdateCardItemViewCollection(e);
                }
                catch (Exception)
                {
                    CardViewInfo?.ResetCardItemView();
                }
            });
        }

        private void UnWireEvents()
        {
            // Detaches the drop handlers from this layout's recognizers and from any on the
            // current placeholder.
            foreach (var gesture in GestureRecognizers.OfType<DropGestureRecognizer>())
            {
                gesture.DragOver -= OnCardDragOver;
                gesture.DragLeave -= OnCardDragLeave;
                gesture.Drop -= OnCardDrop;
            }

            if (placeholderView != null)
            {
                foreach (var gesture in placeholderView.GestureRecognizers.OfType<DropGestureRecognizer>())
                {
                    gesture.DragOver -= OnCardDragOver;
                    gesture.DragLeave -= OnCardDragLeave;
                    gesture.Drop -= OnCardDrop;
                }
            }
        }

        #endregion
    }
}
