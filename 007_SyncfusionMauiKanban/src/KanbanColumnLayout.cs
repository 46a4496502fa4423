/*
 * Holds the board's KanbanColumnView children in one row and forwards column work to each column's
 * ExpandedView: header updates, card moves, placeholders and drag scrolling. The row's width is
 * the sum of each child's ColumnWidth, so a collapsed column takes only its strip width. Drag
 * positions arrive in this layout's coordinates. GetKanbanColumnView picks a column by x alone,
 * using the frames set by ArrangeContent, and UpdateScrollOnDrag shifts the point into that
 * column's coordinates. Measuring and arranging walk the children in the same order.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Lays the board's column views side by side, each as wide as <see cref="KanbanColumnView.ColumnWidth"/>
    /// and as tall as the board, and hands the board's requests on to the column they concern.
    /// A drag point is in this layout's coordinates: the column under it is the one whose frame
    /// spans its x.
    /// </summary>
    internal class KanbanColumnLayout : SfView
    {
        #region Fields

        /// <summary>
        /// Weak, so the layout does not keep the board alive; the getter returns null after Dispose
        /// or once the board is collected.
        /// </summary>
        private WeakReference<IKanbanInfo>? kanbanInfo;

        #endregion

        #region Constructor

        internal KanbanColumnLayout(IKanbanInfo kanbanInfo)
        {
            KanbanInfo = kanbanInfo;
        }

        #endregion

        #region Properties

        internal IKanbanInfo? KanbanInfo
        {
            get { return kanbanInfo != null && kanbanInfo.TryGetTarget(out var target) ? target : null; }
            set => kanbanInfo = value == null ? null : new WeakReference<IKanbanInfo>(value);
        }

        /// <summary>
        /// The children are filtered by type, so any child that is not a column view is left out of
        /// measuring, arranging and forwarding. The sequence is evaluated each time it is
        /// enumerated.
        /// </summary>
        private IEnumerable<KanbanColumnView> ColumnViews => Children.OfType<KanbanColumnView>();

        #endregion

        #region Internal Methods

        internal void ClearKanbanColumnViews()
        {
            // Removes the column views without calling their Dispose.
            Children.Clear();
        }

        internal void UpdateLayout()
        {
            foreach (var columnView in ColumnViews)
            {
                // Each column is invalidated before the layout itself, so the next measure pass
                // recomputes every column's size.
                columnView.InvalidateMeasure();
            }

            InvalidateMeasure();
        }

        internal void UpdateColumnViewState(KanbanColumn column)
        {
            column.ColumnView?.UpdateViewState();
            // The layout is remeasured as well, because expanding or collapsing changes that
            // column's ColumnWidth and so the row's total width.
            InvalidateMeasure();
        }

        internal void UpdateColumnHeaderHeight()
        {
            foreach (var columnView in ColumnViews)
            {
                columnView.ExpandedView?.UpdateColumnHeaderHeight();
            }
        }

        internal void UpdateColumnHeaderLayout()
        {
            foreach (var columnView in ColumnViews)
            {
                columnView.ExpandedView?.UpdateColumnHeaderLayout();
                // The column view itself is also redrawn after its header's template is rebuilt.
                columnView.InvalidateDrawable();
            }
        }

        internal void InvalidateColumnHeaderViews()
        {
            foreach (var columnView in ColumnViews)
            {
                columnView.ExpandedView?.InvalidateColumnHeaderViews();
            }
        }

        internal void RemoveColumnHeaderTemplateView()
        {
            foreach (var columnView in ColumnViews)
            {
                columnView.ExpandedView?.RemoveColumnHeaderTemplateView();
            }
        }

        internal void UpdateCardItemViews()
        {
            foreach (var columnView in ColumnViews)
            {
                columnView.ExpandedView?.UpdateCardItemViews();
            }
        }

        /// <summary>
        /// Gets the column view whose frame spans the point's x, or null between or beyond them.
        /// </summary>
        internal KanbanColumnView? GetKanbanColumnView(Point position)
        {
            // The range includes the left edge and excludes the right edge, so a point on a shared
            // border belongs to the right column. With frames 0–300 and 300–348, x = 300 picks the
            // second column.
            return ColumnViews.FirstOrDefault(columnView => position.X >= columnView.Frame.Left && position.X < columnView.Frame.Right);
        }

        internal int GetCurrentCardIndex(KanbanColumnView columnView, Point childPosition)
        {
            // Returns -1 when the column has no expanded view or no items view.
            return columnView.ExpandedView?.ItemsView?.GetCurrentCardIndex(childPosition) ?? -1;
        }

        internal Point? GetActualChildPosition(DragEventArgs args, Point position)
        {
            // The position chooses the column, while the child position itself is taken from the
            // drag arguments.
            return GetKanbanColumnView(position)?.ExpandedView?.GetActualChildPosition(args);
        }

        internal Point? GetActualChildPosition(DragStartingEventArgs args, Point position)
        {
            return GetKanbanColumnView(position)?.ExpandedView?.GetActualChildPosition(args);
        }

        internal void UpdateScrollOnDrag(Rect bounds, Point position)
        {
            var columnView = GetKanbanColumnView(position);
            // Subtracting the frame origin converts the point to column coordinates: (350, 120)
            // over a column framed at x 300 becomes (50, 120).
            columnView?.ExpandedView?.UpdateScrollOnDrag(bounds, new Point(position.X - columnView.Frame.X, position.Y - columnView.Frame.Y));
        }

        /// <summary>
        /// Finds the column that shows a card, by the card's details, and the card's index there.
        /// </summary>
        internal void GetTappedCardDetails(object item, out KanbanColumn? column, out int cardIndex)
        {
            // The first column whose expanded view reports a non-negative index wins. Both out
            // values are assigned on every path.
            foreach (var columnView in ColumnViews)
            {
                var index = columnView.ExpandedView?.GetTappedCardIndex(item) ?? -1;
                if (index >= 0)
                {
                    column = columnView.KanbanColumn;
                    cardIndex = index;
                    return;
                }
            }

            // When no column holds the item, the column is null and the index is -1.
            column = null;
            cardIndex = -1;
        }

        internal void RemoveCardView(CardItemView cardItem, KanbanColumnView columnView, Point position, bool isAnimated)
        {
            columnView.ExpandedView?.RemoveCardView(cardItem, position, isAnimated);
            // The count is refreshed after the card leaves, so the header shows the new total.
            columnView.ExpandedView?.UpdateColumnItemsCount();
        }

        internal void AddCardView(CardItemView cardItem, KanbanColumnView columnView, Point position, bool isAnimated)
        {
            columnView.ExpandedView?.AddCardView(cardItem, position, isAnimated);
            columnView.ExpandedView?.UpdateColumnItemsCount();
        }

        internal void RemovePlaceholderView()
        {
            foreach (var columnView in ColumnViews)
            {
                // Every column is visited, since the method takes no column argument.
                columnView.ExpandedView?.RemovePlaceholderView();
                columnView.ExpandedView?.UpdateColumnItemsCount();
            }
        }

        internal void UpdateMultiCategoryPlaceholderView(KanbanColumn column, bool canShow)
        {
            // Only the given column's placeholder changes.
            column.ColumnView?.ExpandedView?.UpdateMultiCategoryPlaceholderView(column, canShow);
        }

        internal void ResetCardItemView(CardItemView cardItem, KanbanColumnView columnView, int cardIndex)
        {
            columnView.ExpandedView?.ResetCardItemView(cardItem, cardIndex);
        }

        /// <summary>
        /// Clears what a drag left in the columns: their placeholders, with their counts refreshed.
        /// </summary>
        internal void ResetCardItemView()
        {
            RemovePlaceholderView();
        }

        internal void Dispose()
        {
            // The child list is copied before the loop, which disposes each column before Children
            // is cleared.
            foreach (var columnView in ColumnViews.ToList())
            {
                columnView.Dispose();
            }

            Children.Clear();
            KanbanInfo = null;
        }

        #endregion

        #region Overrides

        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            // An unbounded height falls back to the board's column height, or 0 when the board is
            // gone.
            var height = double.IsFinite(heightConstraint) ? heightConstraint : KanbanInfo?.ActualColumnHeight ?? 0;
            double width = 0;
            foreach (var columnView in ColumnViews)
            {
                // Each column is measured at its own width. Three expanded columns at 300 and one
                // collapsed column at 48 give a row width of 948.
                columnView.Measure(columnView.ColumnWidth, height);
                width += columnView.ColumnWidth;
            }

            return new Size(width, height);
        }

        protected override Size ArrangeContent(Rect bounds)
        {
            double x = 0;
            foreach (var columnView in ColumnViews)
            {
                // Columns are placed left to right with no gaps, at the full height of the bounds.
                // These frames are what GetKanbanColumnView tests against.
                columnView.Arrange(new Rect(x, 0, columnView.ColumnWidth, bounds.Height));
                x += columnView.ColumnWidth;
            }

            return bounds.Size;
        }

        #endregion
    }
}
