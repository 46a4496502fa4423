using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the layout of the tree map's items: it shows a view for each item (the groups
    /// and their items, or while drilling down, the items of one group), places each at the
    /// item's bounds, selects or drills down into the item a tap hits, and shows the tooltip.
    /// </summary>
    internal class TreeMapLayout : TreeMapBaseLayout, ITapGestureListener, IDisposable
    {
        private readonly SfTreeMap treeMap;
        private readonly List<TreeMapItemView> itemViews = new List<TreeMapItemView>();
        private TreeMapItem? drillDownItem;
        private SfTooltip? tooltip;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeMapLayout"/> class.
        /// </summary>
        /// <param name="treeMap">The tree map.</param>
        internal TreeMapLayout(SfTreeMap treeMap)
        {
            this.treeMap = treeMap;
            this.IsRTL = ((ITreeMapInfo)treeMap).IsRTL;
            this.AddGestureListener(this);
            this.UpdateLayout();
        }

        /// <summary>
        /// Gets a value indicating whether the items are placed from right to left.
        /// </summary>
        internal bool IsRTL { get; private set; }

        private ITreeMapItemInfo Info => this.treeMap;

        /// <summary>
        /// Shows the views of the items: each item of a group level with its group's items, or
        /// while drilling down, the items of the group drilled into as tiles.
        /// </summary>
        internal void UpdateLayout()
        {
            this.ClearTreeMapItemViews();
            var items = this.treeMap.EnableDrillDown ? this.drillDownItem?.ChildItems ?? this.Info.Items : this.Info.Items;
            if (items != null)
            {
                this.AddItemViews(items, !this.treeMap.EnableDrillDown);
            }

            this.UpdateSelectedItems();
        }

        /// <summary>
        /// Removes the items' views.
        /// </summary>
        internal void ClearTreeMapItemViews()
        {
            foreach (var view in this.itemViews)
            {
                this.Remove(view);
            }

            this.itemViews.Clear();
        }

        /// <summary>
        /// Places the views at their items' bounds again.
        /// </summary>
        internal void InvalidateLayout()
        {
            this.InvalidateMeasure();
            if (this.Width > 0 && this.Height > 0)
            {
                this.LayoutArrangeChildren(new Rect(0, 0, this.Width, this.Height));
            }
        }

        /// <summary>
        /// Applies the borders and text styles to the views again.
        /// </summary>
        internal void InvalidateTreeMapItemsDraw()
        {
            this.itemViews.ForEach(view => view.UpdateView());
        }

        /// <summary>
        /// Applies the levels' backgrounds to the group views again.
        /// </summary>
        internal void UpdateTreeMapHeaderItemsView()
        {
            this.itemViews.Where(view => view.IsGroup).ToList().ForEach(view => view.UpdateView());
        }

        /// <summary>
        /// Colors the items again by the leaf item brush settings.
        /// </summary>
        internal void UpdateTreeMapLeafItemsView()
        {
            if (this.Info.Items != null)
            {
                TreeMapItemHelper.UpdateBrushes(this.Info.Items, this.treeMap.LeafItemBrushSettings);
            }

            this.InvalidateTreeMapItemsDraw();
        }

        /// <summary>
        /// Shows a change of the selected items on the views, and raises the selection changed
        /// event for each item that was selected or deselected.
        /// </summary>
        /// <param name="action">The change: Add, Remove, Replace or Reset.</param>
        /// <param name="oldItem">The item that was deselected.</param>
        /// <param name="newItem">The item that was selected.</param>
        internal void UpdateItemSelection(string action, TreeMapItemInfo? oldItem, TreeMapItemInfo? newItem)
        {
            if (action == "Reset")
            {
                var deselected = this.itemViews.Where(view => view.IsSelected).ToList();
                foreach (var view in deselected)
                {
                    view.IsSelected = false;
                    view.UpdateView();
                }

                if (deselected.Count > 0)
                {
                    this.RaiseSelectionChanged(deselected[0].Item, deselected.Select(view => view.Info).ToList(), false);
                }

                return;
            }

            if (oldItem != null)
            {
                this.Select(oldItem, false);
            }

            if (newItem != null)
            {
                this.Select(newItem, true);
            }
        }

        /// <summary>
        /// Shows the selected items on the views, without raising events.
        /// </summary>
        internal void UpdateSelectedItems()
        {
            var selectedItems = this.Info.SelectedItems;
            foreach (var view in this.itemViews)
            {
                view.IsSelected = selectedItems.Any(info => TreeMapItemHelper.IsMatch(view.Item, info));
                view.UpdateView();
            }

            foreach (var info in selectedItems)
            {
                info.IsSelected = this.itemViews.Any(view => TreeMapItemHelper.IsMatch(view.Item, info));
            }
        }

        /// <summary>
        /// Applies the selected stroke to the selected views again.
        /// </summary>
        internal void UpdateSelectedTreeMapItemStyle()
        {
            this.itemViews.Where(view => view.IsSelected).ToList().ForEach(view => view.UpdateView());
        }

        /// <summary>
        /// Shows the items of a group that was drilled into.
        /// </summary>
        /// <param name="item">The group.</param>
        internal void UpdateDrillDownView(TreeMapItem item)
        {
            this.drillDownItem = item;
            this.UpdateLayout();
        }

        /// <summary>
        /// Goes back up from a drilled group: to the top level for index 0, otherwise to the group
        /// that holds the given item.
        /// </summary>
        /// <param name="data">The item whose group is shown.</param>
        /// <param name="parentIndex">The index of the header entry that was tapped.</param>
        internal void UpdateParentNode(TreeMapItem data, int parentIndex)
        {
            this.drillDownItem = parentIndex == 0 ? null : data.ParentItem;
            this.UpdateLayout();
        }

        /// <summary>
        /// Shows the tooltip of an item: the tooltip template, or the item's label and value.
        /// </summary>
        /// <param name="point">Where the item was touched.</param>
        /// <param name="item">The item.</param>
        /// <param name="anchored">Whether the tooltip is shown at the item rather than the touch.</param>
        internal void ShowTooltip(Point point, TreeMapItem item, bool anchored)
        {
            if (this.tooltip == null)
            {
                this.tooltip = new SfTooltip();
                this.Add(this.tooltip);
            }

            var content = this.treeMap.ToolTipTemplate?.CreateContent() as View ?? new Label { Text = item.ChildItems == null ? $"{item.DataLabel} : {item.PrimaryValue}" : item.DataLabel };
            content.BindingContext = TreeMapItemHelper.GetTreeMapItemInfo(item);
            this.tooltip.Content = content;
            this.UpdateToolTipLayout();
            this.tooltip.Show(new Rect(0, 0, this.Width, this.Height), anchored ? this.GetItemRect(item) : new Rect(point, new Size(1, 1)), true);
        }

        /// <summary>
        /// Hides the tooltip.
        /// </summary>
        internal void HideTooltip()
        {
            this.tooltip?.Hide();
        }

        /// <summary>
        /// Applies the tooltip settings to the tooltip.
        /// </summary>
        internal void UpdateToolTipLayout()
        {
            if (this.tooltip != null)
            {
                var settings = this.treeMap.ToolTipSettings;
                this.tooltip.Background = settings.Background;
                if (this.tooltip.Content is Label label)
                {
                    label.TextColor = settings.TextStyle.TextColor;
                    label.FontSize = settings.TextStyle.FontSize;
                    label.FontFamily = settings.TextStyle.FontFamily;
                }
            }
        }

        /// <summary>
        /// Hides the tooltip when the tree map no longer shows tooltips.
        /// </summary>
        internal void UpdateToolTipView()
        {
            if (!this.treeMap.ShowToolTip)
            {
                this.HideTooltip();
            }
        }

        /// <summary>
        /// Places the items from the flow direction of the tree map again.
        /// </summary>
        internal void UpdateRTL()
        {
            this.IsRTL = this.Info.IsRTL;
            this.InvalidateLayout();
        }

        /// <summary>
        /// Removes the items' views and goes back to the top level.
        /// </summary>
        public void Dispose()
        {
            this.drillDownItem = null;
            this.HideTooltip();
            this.ClearTreeMapItemViews();
        }

        /// <summary>
        /// Selects, or drills down into, the item that the tap hits; a group's own items lie
        /// above it, so they are hit first.
        /// </summary>
        /// <param name="e">The tap.</param>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            var view = this.itemViews.LastOrDefault(itemView => this.GetItemRect(itemView.Item).Contains(e.TapPoint));
            if (view != null)
            {
                this.Info.UpdateSelectedItem(view.Item);
                this.Info.ShowTooltip(e.TapPoint, view.Item, false);
            }
        }

        /// <inheritdoc/>
        internal override Size LayoutMeasure(double widthConstraint, double heightConstraint)
        {
            foreach (var view in this.itemViews)
            {
                var rect = view.Item.ViewPortBounds;
                view.Measure(rect.Width, rect.Height);
            }

            this.tooltip?.Measure(double.PositiveInfinity, double.PositiveInfinity);
            return new Size(widthConstraint, heightConstraint);
        }

        /// <inheritdoc/>
        internal override Size LayoutArrangeChildren(Rect bounds)
        {
            foreach (var view in this.itemViews)
            {
                view.UpdateView();
                view.Arrange(this.GetItemRect(view.Item));
            }

            if (this.tooltip != null)
            {
                this.tooltip.Arrange(new Rect(AbsoluteLayout.GetLayoutBounds(this.tooltip).Location, this.tooltip.DesiredSize));
            }

            return bounds.Size;
        }

        private Rect GetItemRect(TreeMapItem item)
        {
            var rect = item.ViewPortBounds;
            return new Rect(this.IsRTL ? this.Width - rect.X - rect.Width : rect.X, rect.Y, rect.Width, rect.Height);
        }

        private void AddItemViews(List<TreeMapItem> items, bool withGroups)
        {
            foreach (var item in items)
            {
                var isGroup = withGroups && item.ChildItems != null;
                var view = new TreeMapItemView(item, this.treeMap, isGroup);
                this.itemViews.Add(view);
                this.Add(view);
                if (isGroup)
                {
                    this.AddItemViews(item.ChildItems!, true);
                }
            }
        }

        private void Select(TreeMapItemInfo info, bool isSelected)
        {
            info.IsSelected = isSelected;
            var views = this.itemViews.Where(view => TreeMapItemHelper.IsMatch(view.Item, info)).ToList();
            foreach (var view in views)
            {
                view.IsSelected = isSelected;
                view.UpdateView();
            }

            if (views.Count > 0)
            {
                this.RaiseSelectionChanged(views[0].Item, info, isSelected);
            }
        }

        private void RaiseSelectionChanged(TreeMapItem item, object infos, bool isSelected)
        {
            var args = new TreeMapSelectionChangedEventArgs
            {
                IsSelected = isSelected,
                GroupLevel = item.GroupLevelIndex,
                Category = item.ParentItem?.GroupPath ?? string.Empty,
            };
            if (isSelected)
            {
                args.NewItems = infos;
            }
            else
            {
                args.OldItems = infos;
            }

            this.Info.TriggerSelectionChangedEvent(args);
        }
    }
}
