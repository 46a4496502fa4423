using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the helper methods for the tree map's items.
    /// </summary>
    internal static class TreeMapItemHelper
    {
        /// <summary>
        /// Gets the area inside an item's border: the bounds inset by half the stroke width.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <param name="strokeWidth">The width of the border.</param>
        /// <returns>The area inside the border.</returns>
        internal static RectF GetDrawRect(Rect bounds, float strokeWidth)
        {
            var inset = strokeWidth / 2;
            return new RectF((float)bounds.X + inset, (float)bounds.Y + inset, System.Math.Max(0, (float)bounds.Width - strokeWidth), System.Math.Max(0, (float)bounds.Height - strokeWidth));
        }

        /// <summary>
        /// Gets the information of an item: its data item (or its group's value) and group level.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The information.</returns>
        internal static TreeMapItemInfo GetTreeMapItemInfo(TreeMapItem item)
        {
            return new TreeMapItemInfo { Item = item.Data ?? item.GroupPath, GroupLevel = item.GroupLevelIndex };
        }

        /// <summary>
        /// Gets a value indicating whether an information names an item: a leaf item by its data
        /// item, a group item by its value and level.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="info">The information.</param>
        /// <returns>Whether the information names the item.</returns>
        internal static bool IsMatch(TreeMapItem item, TreeMapItemInfo info)
        {
            return item.Data != null ? Equals(item.Data, info.Item) : Equals(item.GroupPath, info.Item) && item.GroupLevelIndex == info.GroupLevel;
        }

        /// <summary>
        /// Colors the items and all their descendants by brush settings, from each item's color
        /// value among the values of the items beside it.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="settings">The brush settings.</param>
        internal static void UpdateBrushes(List<TreeMapItem> items, TreeMapBrushSettings settings)
        {
            if (items.Count == 0)
            {
                return;
            }

            var minimum = items.Min(item => item.RangeColorValue);
            var maximum = items.Max(item => item.RangeColorValue);
            foreach (var item in items)
            {
                item.Background = settings.GetBrush(item.RangeColorValue, minimum, maximum) ?? Brush.Transparent;
                if (item.ChildItems != null)
                {
                    UpdateBrushes(item.ChildItems, settings);
                }
            }
        }
    }
}
