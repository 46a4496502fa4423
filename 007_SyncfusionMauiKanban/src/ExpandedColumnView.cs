/*
 * Lays out one kanban column as a header view stacked above a scrolling list of card views, and
 * passes card add, remove, reset and drag calls on to that list. Both children are created in the
 * constructor but only placed in Children on the first measure, so the per-child update loops do
 * nothing before layout starts. Measure and arrange both work out the header height first and give
 * the list whatever height is left, minus a fixed gap. During a drag, UpdateScrollOnDrag moves the
 * list 10 units per call when the pointer is near its top or bottom. Calls that change the card
 * count end in UpdateColumnItemsCount, which sends the list's count to the header and to the
 * empty-column text.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Kanban
{
    internal class ExpandedColumnView : SfView
    {
        #region Fields

        /// <summary>
        /// Weak reference: the KanbanInfo getter returns null once the target has been collected,
        /// so every use must allow for null.
        /// </summary>
        private WeakReference<IKanbanInfo>? kanbanInfo;

        private WeakReference<KanbanColumn>? kanbanColumn;

        /// <summary>
        /// Gap between the header and the card list; it is subtracted from the list's height in
        /// both measure and arrange.
        /// </summary>
        private double columnSpacing = 4;

        /// <summary>
        /// Set to null by Dispose, which is why the methods below reach both views through
        /// null-conditional calls.
        /// </summary>
        internal ColumnHeaderView HeaderView;

        internal ItemScrollView ItemsView;

        #endregion

        #region Constructor

        public ExpandedColumnView(IKanbanInfo kanbanInfo, KanbanColumn kanbanColumn)
        {
            this.IgnoreSafeArea = true;
            this.KanbanInfo = kanbanInfo;
            this.KanbanColumn= kanbanColumn;
            this.HeaderView = new ColumnHeaderView(kanbanInfo, kanbanColumn);
            this.ItemsView = new ItemScrollView(kanbanInfo);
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

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the full constraint size whatever the children ask for. Example: a height of
        /// 600, no HeaderTemplate, a settings height of 20 and a header measuring 40 give a
        /// headerHeight of 60, so the list is measured at 600 - 60 - 4 = 536.
        /// </summary>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            if (Children.Count == 0)
                AddChildViews();

            // The settings height counts toward the header only when no HeaderTemplate is set;
            // with a template, only the measured header height is used.
            double height = this.KanbanColumn?.ErrorBarSettings?.Height ?? 0;
            double headerHeight = KanbanInfo?.HeaderTemplate == null ? height : 0;

            // An infinite constraint, such as inside a scroll container, falls back to the minimum
            // request.
            var columnViewForcedWidth = double.IsFinite(widthConstraint) ? widthConstraint : MinimumWidthRequest;
            var columnViewForcedHeight = double.IsFinite(heightConstraint) ? heightConstraint : MinimumHeightRequest;

            // The list's height depends on headerHeight having already grown, so the header must
            // come before the list in Children.
            foreach (var child in Children)
            {
                if (child is ColumnHeaderView)
                {
                    var childSize = child.Measure(columnViewForcedWidth, columnViewForcedHeight);
                    headerHeight += childSize.Height;
                }
                else if (child is ItemScrollView)
                {
                    child.Measure(columnViewForcedWidth, columnViewForcedHeight - headerHeight - columnSpacing);
                }
            }

            return new Size(columnViewForcedWidth, columnViewForcedHeight);
        }

        /// <summary>
        /// Stacks the header at the top of the bounds and the list below it. Example: bounds of
        /// 300x600 at top 0 with a headerHeight of 60 put the list at y = 64 with a height of 536.
        /// </summary>
        protected override Size ArrangeContent(Rect bounds)
        {
            double height = this.KanbanColumn?.ErrorBarSettings?.Height ?? 0;
            double headerHeight = KanbanInfo?.HeaderTemplate == null ? height : 0;

            var actualWidth = double.IsFinite(bounds.Width) ? bounds.Width : MinimumWidthRequest;
            var actualHeight = double.IsFinite(bounds.Height) ? bounds.Height : MinimumHeightRequest;

            var left = bounds.Left;
            var top = bounds.Top;

            foreach (var child in Children)
            {
                if (child is ColumnHeaderView)
                {
                    var childSize = child.DesiredSize;
                    // A header that has not been measured yet has a zero DesiredSize; measuring it
                    // here keeps it from being arranged with no height.
                    if (child.DesiredSize.IsZero)
                    {
                        childSize = child.Measure(bounds.Width, bounds.Height);
                    }

                    headerHeight += childSize.Height;
                    child.Arrange(new Rect(left, top, actualWidth, headerHeight));
                }
                else if (child is ItemScrollView)
                {
                    child.Arrange(new Rect(left, top + headerHeight + columnSpacing, actualWidth, actualHeight - headerHeight - columnSpacing));
                }
            }

            return new Size(actualWidth, actualHeight);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Scrolls the card list while a card is dragged. The top hot zone is one third of the
        /// given bounds height. Example: with a bounds height of 600, max is 200 and, with a list
        /// frame height of 536, Y = 150 scrolls up, Y = 400 scrolls down (400 + 200 &gt; 536), and
        /// Y = 300 leaves the list where it is.
        /// </summary>
        internal void UpdateScrollOnDrag(Rect bounds, Point currentPoint)
        {
            // Shifts the point so Y is measured from the top of the list. The zero check below is
            // made on this shifted point.
            currentPoint.Y = currentPoint.Y - (HeaderView?.Height ?? 0);

            if (ItemsView == null || currentPoint == Point.Zero)
                return;

            var scrollX = ItemsView.ScrollX;
            var scrollY = ItemsView.ScrollY;
            var height = ItemsView.Frame.Height;
            var max = bounds.Height / 3;

            // Check and Restrict if ScrollView is at Top or Bottom
            if (ItemsView.Height > 0)
            {
                // The largest scroll offset the list can reach.
                var maxHeight = ItemsView.ContentSize.Height - ItemsView.Height;

                // No scroll is done when a 10-unit step would pass the end in the drag direction.
                // That is also the case when scrollY is under 10, so a nearly top-scrolled list
                // does not scroll further up.
                if ((currentPoint.Y <= max && scrollY - 10 < 0) || (currentPoint.Y > max && scrollY + 10 > maxHeight))
                    return;
            }

            if (currentPoint.Y <= max)
            {
                // Not awaited and not animated, so each drag event moves the list by at most 10
                // units.
                ItemsView.ScrollToAsync(scrollX, scrollY - 10, false);
            }
            else if (currentPoint.Y + max > height)
            {
                ItemsView.ScrollToAsync(scrollX, scrollY + 10, false);
            }

            // Reset Scrollview on DragStart (scrollX - column scrollViewer)
            if (scrollX <= 0)
                ItemsView.Arrange(new Rect(0, 0, Width, Height));
        }

        internal Point? GetActualChildPosition(DragEventArgs e)
        {
            return ItemsView?.GetActualChildPosition(e);
        }

        internal Point? GetActualChildPosition(DragStartingEventArgs e)
        {
            return ItemsView?.GetActualChildPosition(e);
        }

        internal int GetTappedCardIndex(object originalSource)
        {
            // Returns -1 when the list has been disposed.
            return ItemsView?.GetTappedCardIndex(originalSource) ?? -1;
        }

        internal void RemoveCardView(CardItemView? cardItemView, Point currentPoint, bool takeTopView = false)
        {
            ItemsView?.RemoveCardView(cardItemView, currentPoint, takeTopView);
        }

        internal void RemoveDraggedCardView(CardItemView? cardItemView)
        {
            ItemsView?.RemoveDraggedCardView(cardItemView);
        }

        internal void RemovePlaceholderView()
        {
            ItemsView?.RemovePlaceholderView();
        }

        internal void AddCardView(CardItemView cardItemView, Point currentPoint, bool isPlaceholderViewInCardItemViews)
        {
            ItemsView?.AddCardView(cardItemView, currentPoint, isPlaceholderViewInCardItemViews);
        }

        internal void UpdateMultiCategoryPlaceholderView(KanbanColumn column, bool canShow)
        {
            ItemsView?.UpdateMultiCategoryPlaceholderView(column, canShow);
        }

        /// <summary>
        /// This overload refreshes the count afterward; the isFromAutoReset overload below leaves
        /// the count as it is.
        /// </summary>
        internal void ResetCardItemView(CardItemView cardItemView, int placeholderIndex)
        {
            ItemsView?.ResetCardItemView(cardItemView, placeholderIndex);
            UpdateColumnItemsCount();
        }

        /// <summary>
        /// A single count is sent both to the header and to the list's empty-column text, so the
        /// two always agree.
        /// </summary>
        internal void UpdateColumnItemsCount()
        {
            var itemCount = ItemsView?.GetItemViewsCount() ?? 0;
            HeaderView?.UpdateColumnItemsCount(itemCount);
            ItemsView?.UpdateNoCardsCountText(itemCount);
        }

        internal void ResetCardItemView(CardItemView cardItemView, bool isFromAutoReset)
        {
            ItemsView?.ResetCardItemView(cardItemView, isFromAutoReset);
        }


        internal void UpdateCardItemView(object item, bool update, int index = -1)
        {
            ItemsView?.UpdateCardItemView(item, update, index);
            UpdateColumnItemsCount();
        }

        /// <summary>
        /// Also removes both children. Because Children is then empty, the next measure adds them
        /// again through AddChildViews.
        /// </summary>
        internal void ClearChildItemViews()
        {
            if (ItemsView == null || Children == null || Children.Count == 0)
                return;

            ItemsView.ClearCardItemViews();
            Children.Clear();
            UpdateColumnItemsCount();
        }

        internal void InvalidateColumnHeaderViews()
        {
            if (Children == null || Children.Count == 0)
                return;

            foreach (var child in Children)
            {
                if (child is ColumnHeaderView)
                    ((ColumnHeaderView)child).InvalidateDrawableView();
            }
        }

        internal void UpdateColumnHeaderHeight()
        {
            if (Children == null || Children.Count == 0)
                return;

            foreach (var child in Children)
            {
                if (child is ColumnHeaderView)
                    ((ColumnHeaderView)child).UpdateColumnHeaderHeight();
            }
        }

        internal void UpdateColumnHeaderLayout()
        {
             if (Children == null || Children.Count == 0)
                return;

            foreach (var child in Children)
            {
                if (child is ColumnHeaderView)
                    ((ColumnHeaderView)child).UpdateColumnHeaderLayout();
            }
        }

        internal void UpdateCardItemViews()
        {
            if (Children == null || Children.Count == 0)
                return;

            foreach (var child in Children)
            {
                if (child is ItemScrollView)
                    ((ItemScrollView)child).UpdateCardItemViews();
            }
        }

        internal void RemoveColumnHeaderTemplateView()
        {
            if (Children == null || Children.Count == 0)
                return;

            foreach (var child in Children)
            {
                if (child is ColumnHeaderView)
                    ((ColumnHeaderView)child).RemoveColumnHeaderTemplateView();
            }
        }

        /// <summary>
        /// A background set on the column wins. Otherwise the list follows the theme resource. The
        /// header is redrawn in both cases so it matches the list.
        /// </summary>
        internal void UpdateColumnBackground()
        {
            if (this.ItemsView == null)
                return;

            if (this.KanbanColumn?.Background is not null)
            {
                this.ItemsView.Background = this.KanbanColumn!.Background;
                this.InvalidateColumnHeaderViews();
            }
            else
            {
                // Clearing the local value first lets the dynamic resource take effect after a
                // column background has been removed.
                this.ItemsView.ClearValue(BackgroundProperty);
                this.ItemsView.SetDynamicResource(BackgroundProperty, "SfKanbanColumnBackgroundColor");
                this.InvalidateColumnHeaderViews();
            }
        }

        /// <summary>
        /// Does nothing once the column reference has been released or collected.
        /// </summary>
        internal void UpdateNoCardTemplateView()
        {
            if (ItemsView == null || KanbanColumn == null)
                return;

            ItemsView.UpdateNoCardTemplateView(KanbanColumn.NoCardTemplate, KanbanColumn);
            UpdateColumnItemsCount();
        }

        /// <summary>
        /// Each child is disposed, removed from Children and disconnected from its handler before
        /// its field is set to null. After this, the forwarding methods do nothing, and a later
        /// measure adds no children. The column object itself is disposed as well.
        /// </summary>
        internal void Dispose()
        {
            if (ItemsView != null)
            {
                ItemsView.Dispose();
                ItemsView.ClearCardItemViews();
                Children.Remove(ItemsView); 
                ItemsView.Handler?.DisconnectHandler();
                ItemsView = null;
            }

            if (HeaderView != null)
            {
                HeaderView.Dispose();
                Children.Remove(HeaderView);
                HeaderView.Handler?.DisconnectHandler();
                HeaderView = null;
            }

            if (KanbanColumn != null)
            {
                KanbanColumn.Dispose();
                KanbanColumn = null;
            }

            if (KanbanInfo != null)
            {
                // Only the weak reference is dropped; the info object itself is not disposed.
                KanbanInfo = null;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The header is added before the list so that the measure and arrange loops have its
        /// height added up before they place the list.
        /// </summary>
        private void AddChildViews()
        {
            // Need to add Header inside ColumnView to follow ScrollView as similar as UD.
            // The header index as 0 is added here.
            if (HeaderView != null)
                Children.Add(HeaderView);

            if (ItemsView != null)
                Children.Add(ItemsView);
        }

        #endregion
    }
}
