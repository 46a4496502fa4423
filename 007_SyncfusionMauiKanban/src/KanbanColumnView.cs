/*
 * Shows one column of the board in one of two states, read from KanbanColumn.IsExpanded. Expanded,
 * the ExpandedColumnView is a child that fills the view. Collapsed, that child is taken out and
 * OnDraw paints a CollapsedWidth strip with the title and card count turned down its length.
 * UpdateViewState must run after IsExpanded changes so the child matches the state, and the parent
 * must remeasure because ColumnWidth changes. The expanded view is kept while collapsed and is
 * released only in Dispose.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// One column of the board. Expanded, it shows its <see cref="ExpandedColumnView"/> (header and
    /// cards) in the board's column width; collapsed, it is a narrow strip that draws the title and
    /// card count on the collapsed view style, and a tap on it expands the column again.
    /// </summary>
    internal class KanbanColumnView : SfView, ITapGestureListener
    {
        #region Fields

        /// <summary>
        /// The width of a collapsed column.
        /// </summary>
        internal const double CollapsedWidth = 48;

        /// <summary>
        /// Weak, so the column view does not keep the board or the column alive.
        /// </summary>
        private WeakReference<IKanbanInfo>? kanbanInfo;

        private WeakReference<KanbanColumn>? kanbanColumn;

        /// <summary>
        /// Supplies the strip's background and text colors; its Parent is this view.
        /// </summary>
        private readonly CollapsedViewStyle collapsedViewStyle;

        /// <summary>
        /// Created once in the constructor and set to null only by Dispose; while collapsed it
        /// still exists but is not a child.
        /// </summary>
        internal ExpandedColumnView? ExpandedView;

        #endregion

        #region Constructor

        internal KanbanColumnView(IKanbanInfo kanbanInfo, KanbanColumn kanbanColumn)
        {
            IgnoreSafeArea = true;
            KanbanInfo = kanbanInfo;
            KanbanColumn = kanbanColumn;
            // The expanded view is created before UpdateViewState runs, because that call adds it
            // as a child when the column is expanded.
            ExpandedView = new ExpandedColumnView(kanbanInfo, kanbanColumn);
            collapsedViewStyle = new CollapsedViewStyle { Parent = this };
            DrawingOrder = DrawingOrder.BelowContent;
            this.AddGestureListener(this);
            UpdateViewState();
        }

        #endregion

        #region Properties

        internal IKanbanInfo? KanbanInfo
        {
            get { return kanbanInfo != null && kanbanInfo.TryGetTarget(out var target) ? target : null; }
            set => kanbanInfo = value == null ? null : new WeakReference<IKanbanInfo>(value);
        }

        internal KanbanColumn? KanbanColumn
        {
            get { return kanbanColumn != null && kanbanColumn.TryGetTarget(out var target) ? target : null; }
            set => kanbanColumn = value == null ? null : new WeakReference<KanbanColumn>(value);
        }

        /// <summary>
        /// Treated as expanded when the column is gone.
        /// </summary>
        internal bool IsExpanded => KanbanColumn?.IsExpanded ?? true;

        /// <summary>
        /// Gets the width the board gives this column: the column width when expanded, the
        /// collapsed width otherwise.
        /// </summary>
        internal double ColumnWidth => IsExpanded ? KanbanInfo?.InternalColumnWidth ?? 0 : CollapsedWidth;

        #endregion

        #region Internal Methods

        /// <summary>
        /// Shows the expanded view when the column is expanded and takes it away when collapsed.
        /// </summary>
        internal void UpdateViewState()
        {
            if (ExpandedView == null)
            {
                return;
            }

            // The Contains check keeps repeated calls from adding the view twice.
            if (IsExpanded && !Children.Contains(ExpandedView))
            {
                Children.Add(ExpandedView);
            }
            else if (!IsExpanded)
            {
                Children.Remove(ExpandedView);
            }

            InvalidateMeasure();
            InvalidateDrawable();
        }

        internal void UpdateCardItemView(object item, bool update, int index)
        {
            ExpandedView?.UpdateCardItemView(item, update, index);
        }

        internal void ClearKanbanColumnViews()
        {
            ExpandedView?.ClearChildItemViews();
        }

        internal void UpdateColumnBackground()
        {
            ExpandedView?.UpdateColumnBackground();
        }

        internal void Dispose()
        {
            this.RemoveGestureListener(this);
            if (ExpandedView != null)
            {
                Children.Remove(ExpandedView);
                ExpandedView.Dispose();
                ExpandedView = null;
            }

            KanbanInfo = null;
            KanbanColumn = null;
        }

        #endregion

        #region Overrides

        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            var height = double.IsFinite(heightConstraint) ? heightConstraint : KanbanInfo?.ActualColumnHeight ?? 0;
            if (IsExpanded)
            {
                // Only an expanded column has a child to measure; collapsed, the size alone is
                // reported.
                ExpandedView?.Measure(ColumnWidth, height);
            }

            return new Size(ColumnWidth, height);
        }

        protected override Size ArrangeContent(Rect bounds)
        {
            if (IsExpanded)
            {
                ExpandedView?.Arrange(new Rect(0, 0, bounds.Width, bounds.Height));
            }

            return bounds.Size;
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            var column = KanbanColumn;
            // Nothing is painted while expanded, since the child view covers the column.
            if (IsExpanded || column == null)
            {
                return;
            }

            canvas.SaveState();
            canvas.SetFillPaint(collapsedViewStyle.CollapseViewBackground, dirtyRect);
            canvas.FillRectangle(dirtyRect);
            var titleStyle = new KanbanTextStyle { TextColor = collapsedViewStyle.TitleTextColor };
            var infoStyle = new KanbanTextStyle { TextColor = collapsedViewStyle.InfoTextColor };
            var title = column.Title ?? string.Empty;
            var count = column.ItemsCount.ToString();
            // The title is measured so the count can follow it: with a title 60 wide, the count
            // starts at X + 84.
            var titleSize = title.Measure(titleStyle);

            // The title and the count run down the strip, turned a quarter.
            canvas.Rotate(90, dirtyRect.X, dirtyRect.Y);
            // After the turn, the rectangle from Y - Width to Y spans the strip across, and the
            // title begins 12 along its length.
            canvas.DrawText(title, new Rect(dirtyRect.X + 12, dirtyRect.Y - dirtyRect.Width, titleSize.Width, dirtyRect.Width), HorizontalAlignment.Left, VerticalAlignment.Center, titleStyle);
            canvas.DrawText(count, new Rect(dirtyRect.X + 24 + titleSize.Width, dirtyRect.Y - dirtyRect.Width, count.Measure(infoStyle).Width, dirtyRect.Width), HorizontalAlignment.Left, VerticalAlignment.Center, infoStyle);
            canvas.RestoreState();
        }

        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            // A tap on an expanded column does nothing here; collapsing is handled by the header's
            // tap.
            if (!IsExpanded && KanbanColumn != null)
            {
                KanbanColumn.IsExpanded = true;
            }
        }

        #endregion
    }
}
