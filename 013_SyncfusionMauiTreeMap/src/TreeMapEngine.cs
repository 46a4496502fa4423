using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Builds the items of the <see cref="SfTreeMap"/> from its data source, grouped by its levels,
    /// colors them, and lays them out in the tree map's layout type, each item's area in
    /// proportion to its primary value.
    /// </summary>
    internal class TreeMapEngine
    {
        private readonly SfTreeMap treeMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeMapEngine"/> class.
        /// </summary>
        /// <param name="treeMap">The tree map.</param>
        internal TreeMapEngine(SfTreeMap treeMap)
        {
            this.treeMap = treeMap;
        }

        /// <summary>
        /// Builds the items: one leaf item for each data object, grouped level by level by the value
        /// of each level's group path. A group's primary and color values are its items' sums.
        /// </summary>
        /// <returns>The top-level items: the first level's groups, or the leaf items without levels.</returns>
        internal List<TreeMapItem> GenerateTreeMapItems()
        {
            var leaves = new List<TreeMapItem>();
            foreach (var data in (IEnumerable)this.treeMap.DataSource)
            {
                var leaf = new TreeMapItem { Data = data, GroupLevelIndex = -1 };
                this.UpdateItemValues(leaf);
                leaf.DataLabel = Convert.ToString(GetValue(data, this.treeMap.LeafItemSettings.LabelPath)) ?? string.Empty;
                if (data is INotifyPropertyChanged notifier)
                {
                    notifier.PropertyChanged += this.OnDataPropertyChanged;
                }

                leaves.Add(leaf);
            }

            foreach (var level in this.treeMap.Levels)
            {
                ((ITreeMapItemInfo)this.treeMap).UpdateParentElement(level);
            }

            var items = this.GroupItems(leaves, 0, null);
            TreeMapItemHelper.UpdateBrushes(items, this.treeMap.LeafItemBrushSettings);
            return items;
        }

        /// <summary>
        /// Lays the items out in the bounds, below the header of their group, in the tree map's
        /// layout type. Each item's area is in proportion to its primary value, and it is inset by
        /// half the spacing on every side; items without a positive value get no area.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="spacing">The space between the items.</param>
        /// <param name="topHeaderHeight">The height of the header of the items' group.</param>
        internal void CalculateLayoutSize(List<TreeMapItem> items, Rect bounds, double spacing, double topHeaderHeight)
        {
            var area = new RectF((float)bounds.X, (float)(bounds.Y + topHeaderHeight), (float)Math.Max(0, bounds.Width), (float)Math.Max(0, bounds.Height - topHeaderHeight));
            var shown = items.Where(item => item.PrimaryValue > 0).OrderByDescending(item => item.PrimaryValue).ToList();
            var total = shown.Sum(item => item.PrimaryValue);
            foreach (var item in items)
            {
                item.ViewPortBounds = RectF.Zero;
                item.WeightedPrimaryValue = item.PrimaryValue > 0 ? item.PrimaryValue / total * area.Width * area.Height : 0;
            }

            if (shown.Count == 0 || area.Width <= 0 || area.Height <= 0)
            {
                return;
            }

            switch (this.treeMap.LayoutType)
            {
                case LayoutType.Squarified:
                    Squarify(shown, area);
                    break;
                case LayoutType.SliceAndDiceHorizontal:
                    Slice(shown, area, true);
                    break;
                case LayoutType.SliceAndDiceVertical:
                    Slice(shown, area, false);
                    break;
                default:
                    Slice(shown, area, area.Width >= area.Height);
                    break;
            }

            var inset = (float)spacing / 2;
            foreach (var item in shown)
            {
                var rect = item.ViewPortBounds;
                item.ViewPortBounds = new RectF(rect.X + inset, rect.Y + inset, Math.Max(0, rect.Width - (2 * inset)), Math.Max(0, rect.Height - (2 * inset)));
            }
        }

        /// <summary>
        /// Stops following the changes of a data object.
        /// </summary>
        /// <param name="data">The data object.</param>
        internal void UnWireDataSourceEvents(INotifyPropertyChanged data)
        {
            data.PropertyChanged -= this.OnDataPropertyChanged;
        }

        private static object? GetValue(object? data, string path)
        {
            return data == null || string.IsNullOrEmpty(path) ? null : TreeMapViewHelper.GetPropertyInfo(data.GetType(), path)?.GetValue(data);
        }

        private static double ToDouble(object? value)
        {
            return value == null ? 0 : Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        // Lays the items out in rows along the shorter side of the remaining area, adding items to
        // a row while that brings its items' aspect ratios closer to squares.
        private static void Squarify(List<TreeMapItem> items, RectF area)
        {
            var index = 0;
            while (index < items.Count)
            {
                var side = Math.Min(area.Width, area.Height);
                var row = new List<TreeMapItem> { items[index++] };
                var worst = Worst(row, side);
                while (index < items.Count)
                {
                    row.Add(items[index]);
                    var next = Worst(row, side);
                    if (next > worst)
                    {
                        row.RemoveAt(row.Count - 1);
                        break;
                    }

                    worst = next;
                    index++;
                }

                area = LayoutRow(row, area);
            }
        }

        private static double Worst(List<TreeMapItem> row, double side)
        {
            var sum = row.Sum(item => item.WeightedPrimaryValue);
            var largest = row.Max(item => item.WeightedPrimaryValue);
            var least = row.Min(item => item.WeightedPrimaryValue);
            return Math.Max(side * side * largest / (sum * sum), sum * sum / (side * side * least));
        }

        private static RectF LayoutRow(List<TreeMapItem> row, RectF area)
        {
            var sum = (float)row.Sum(item => item.WeightedPrimaryValue);
            if (area.Width >= area.Height)
            {
                var width = sum / area.Height;
                var y = area.Y;
                foreach (var item in row)
                {
                    var height = (float)item.WeightedPrimaryValue / width;
                    item.ViewPortBounds = new RectF(area.X, y, width, height);
                    y += height;
                }

                return new RectF(area.X + width, area.Y, Math.Max(0, area.Width - width), area.Height);
            }

            var rowHeight = sum / area.Width;
            var x = area.X;
            foreach (var item in row)
            {
                var width = (float)item.WeightedPrimaryValue / rowHeight;
                item.ViewPortBounds = new RectF(x, area.Y, width, rowHeight);
                x += width;
            }

            return new RectF(area.X, area.Y + rowHeight, area.Width, Math.Max(0, area.Height - rowHeight));
        }

        // Slices the area side by side (horizontal) or one above another, each slice as wide or as
        // tall as the item's share of the area.
        private static void Slice(List<TreeMapItem> items, RectF area, bool horizontal)
        {
            var offset = horizontal ? area.X : area.Y;
            foreach (var item in items)
            {
                var length = (float)item.WeightedPrimaryValue / (horizontal ? area.Height : area.Width);
                item.ViewPortBounds = horizontal ? new RectF(offset, area.Y, length, area.Height) : new RectF(area.X, offset, area.Width, length);
                offset += length;
            }
        }

        private List<TreeMapItem> GroupItems(List<TreeMapItem> items, int levelIndex, TreeMapItem? parent)
        {
            if (levelIndex >= this.treeMap.Levels.Count)
            {
                items.ForEach(item => item.ParentItem = parent);
                return items;
            }

            var groupPath = this.treeMap.Levels[levelIndex].GroupPath;
            var groups = new List<TreeMapItem>();
            foreach (var members in items.GroupBy(item => Convert.ToString(GetValue(item.Data, groupPath)) ?? string.Empty))
            {
                var group = new TreeMapItem { GroupPath = members.Key, DataLabel = members.Key, GroupLevelIndex = levelIndex, ParentItem = parent };
                group.ChildItems = this.GroupItems(members.ToList(), levelIndex + 1, group);
                group.PrimaryValue = group.ChildItems.Sum(child => child.PrimaryValue);
                group.RangeColorValue = group.ChildItems.Sum(child => child.RangeColorValue);
                groups.Add(group);
            }

            return groups;
        }

        private void UpdateItemValues(TreeMapItem leaf)
        {
            leaf.PrimaryValue = ToDouble(GetValue(leaf.Data, this.treeMap.PrimaryValuePath));
            leaf.RangeColorValue = string.IsNullOrEmpty(this.treeMap.RangeColorValuePath) ? leaf.PrimaryValue : ToDouble(GetValue(leaf.Data, this.treeMap.RangeColorValuePath));
        }

        // A data object whose value changes gives its item, and the groups above it, new values,
        // colors and areas.
        private void OnDataPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            var info = (ITreeMapInfo)this.treeMap;
            var leaf = info.Items?.SelectMany(Leaves).FirstOrDefault(item => item.Data == sender);
            if (leaf == null)
            {
                return;
            }

            this.UpdateItemValues(leaf);
            for (var group = leaf.ParentItem; group != null; group = group.ParentItem)
            {
                group.PrimaryValue = group.ChildItems!.Sum(child => child.PrimaryValue);
                group.RangeColorValue = group.ChildItems!.Sum(child => child.RangeColorValue);
            }

            TreeMapItemHelper.UpdateBrushes(info.Items!, this.treeMap.LeafItemBrushSettings);
            ((ITreeMapItemInfo)this.treeMap).UpdateTreeMapLayout();
        }

        private static IEnumerable<TreeMapItem> Leaves(TreeMapItem item)
        {
            return item.ChildItems == null ? new[] { item } : item.ChildItems.SelectMany(Leaves);
        }
    }
}
