using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the drill-down header of the tree map: the path from the top level to the group
    /// drilled into, each entry but the last one tappable to go back up to it.
    /// </summary>
    internal class DrillDownHeaderLayout : TreeMapBaseLayout
    {
        private readonly SfTreeMap treeMap;
        private readonly HorizontalStackLayout path = new HorizontalStackLayout { Spacing = 4, Padding = new Microsoft.Maui.Thickness(4, 0) };

        /// <summary>
        /// Initializes a new instance of the <see cref="DrillDownHeaderLayout"/> class, at the top level.
        /// </summary>
        /// <param name="treeMap">The tree map.</param>
        internal DrillDownHeaderLayout(SfTreeMap treeMap)
        {
            this.treeMap = treeMap;
            this.Add(this.path);
            this.UpdateDrillDownHeader(null, 0);
        }

        /// <summary>
        /// Shows the path to a group drilled into: the top level's entry, then each group down to it.
        /// </summary>
        /// <param name="item">The group drilled into, or null at the top level.</param>
        /// <param name="levelIndex">The group's level.</param>
        internal void UpdateDrillDownHeader(TreeMapItem? item, int levelIndex)
        {
            var chain = new List<TreeMapItem>();
            for (var group = item; group != null; group = group.ParentItem)
            {
                chain.Insert(0, group);
            }

            var settings = this.treeMap.DrillDownHeaderSettings;
            var levels = ((ITreeMapHeaderInfo)this.treeMap).GroupLevels;
            this.path.Clear();
            this.path.BackgroundColor = settings.Background;
            this.path.Add(this.CreateEntry(levels.Count > 0 ? levels[0].GroupPath : string.Empty, chain.FirstOrDefault(), 0));
            for (var index = 0; index < chain.Count; index++)
            {
                this.path.Add(new Path { Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString("M0,0 L4,4 L0,8"), Stroke = settings.TextStyle.TextColor, VerticalOptions = LayoutOptions.Center });
                this.path.Add(this.CreateEntry(chain[index].DataLabel, index + 1 < chain.Count ? chain[index + 1] : null, index + 1));
            }
        }

        /// <inheritdoc/>
        internal override Size LayoutMeasure(double widthConstraint, double heightConstraint)
        {
            this.path.Measure(widthConstraint, this.treeMap.DrillDownHeaderSettings.Height);
            return new Size(widthConstraint, this.treeMap.DrillDownHeaderSettings.Height);
        }

        /// <inheritdoc/>
        internal override Size LayoutArrangeChildren(Rect bounds)
        {
            this.path.Arrange(new Rect(0, 0, bounds.Width, bounds.Height));
            return bounds.Size;
        }

        private CustomLabel CreateEntry(string text, TreeMapItem? data, int parentIndex)
        {
            var style = this.treeMap.DrillDownHeaderSettings.TextStyle;
            return new CustomLabel(this, data, parentIndex) { Text = text, TextColor = style.TextColor, FontSize = style.FontSize, FontFamily = style.FontFamily, VerticalOptions = LayoutOptions.Center };
        }

        /// <summary>
        /// Goes back up to the entry that was tapped, and shows the path to it.
        /// </summary>
        /// <param name="entry">The entry.</param>
        internal void Navigate(CustomLabel entry)
        {
            if (entry.Data == null)
            {
                return;
            }

            this.treeMap.NavigateToParent(entry.Data, entry.ParentIndex);
            ((ITreeMapItemInfo)this.treeMap).UpdateTreeMapLayout();
            var group = entry.ParentIndex == 0 ? null : entry.Data.ParentItem;
            this.UpdateDrillDownHeader(group, group?.GroupLevelIndex ?? 0);
        }
    }

    /// <summary>
    /// Represents an entry of the drill-down header: a label that goes back up to its group when
    /// tapped.
    /// </summary>
    internal class CustomLabel : Label, ITapGestureListener
    {
        private readonly DrillDownHeaderLayout header;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomLabel"/> class.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="data">The item whose group is shown when the entry is tapped; null for the last entry.</param>
        /// <param name="parentIndex">The entry's index in the header.</param>
        internal CustomLabel(DrillDownHeaderLayout header, TreeMapItem? data, int parentIndex)
        {
            this.header = header;
            this.Data = data;
            this.ParentIndex = parentIndex;
            this.AddGestureListener(this);
        }

        /// <summary>
        /// Gets the item whose group is shown when the entry is tapped.
        /// </summary>
        internal TreeMapItem? Data { get; }

        /// <summary>
        /// Gets the entry's index in the header.
        /// </summary>
        internal int ParentIndex { get; }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            this.header.Navigate(this);
        }
    }
}
