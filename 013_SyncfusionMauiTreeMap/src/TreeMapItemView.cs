using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the view of a tree map item: a leaf item shows its label or the leaf item
    /// template, a group item shows its header; both show their background and border, and the
    /// selected stroke while selected.
    /// </summary>
    internal class TreeMapItemView : Border
    {
        private readonly SfTreeMap treeMap;
        private readonly Label? label;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeMapItemView"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="treeMap">The tree map.</param>
        /// <param name="isGroup">Whether the item is shown as a group, with a header.</param>
        internal TreeMapItemView(TreeMapItem item, SfTreeMap treeMap, bool isGroup)
        {
            this.Item = item;
            this.treeMap = treeMap;
            this.IsGroup = isGroup;
            this.Info = TreeMapItemHelper.GetTreeMapItemInfo(item);
            if (!isGroup && treeMap.LeafItemTemplate?.CreateContent() is View view)
            {
                view.BindingContext = this.Info;
                this.Content = view;
            }
            else
            {
                this.label = new Label { Text = item.DataLabel, Margin = new Thickness(4, 2), VerticalOptions = LayoutOptions.Start };
                this.Content = this.label;
            }

            this.UpdateView();
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        internal TreeMapItem Item { get; }

        /// <summary>
        /// Gets the item's information, the binding context of the leaf item template.
        /// </summary>
        internal TreeMapItemInfo Info { get; }

        /// <summary>
        /// Gets a value indicating whether the item is shown as a group.
        /// </summary>
        internal bool IsGroup { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is selected.
        /// </summary>
        internal bool IsSelected { get; set; }

        /// <summary>
        /// Applies the item's background, border, selection and text style.
        /// </summary>
        internal void UpdateView()
        {
            var level = this.IsGroup ? this.treeMap.Levels[this.Item.GroupLevelIndex] : null;
            var leafSettings = this.treeMap.LeafItemSettings;
            this.Background = level != null ? level.Background : this.Item.Background;
            this.Stroke = this.IsSelected ? ((ITreeMapItemInfo)this.treeMap).SelectedItemStroke : level != null ? level.Stroke : leafSettings.Stroke;
            this.StrokeThickness = this.IsSelected ? this.treeMap.SelectedItemStrokeWidth : level != null ? level.StrokeWidth : leafSettings.StrokeWidth;
            if (this.label != null)
            {
                var style = level != null ? level.TextStyle : leafSettings.TextStyle;
                this.label.TextColor = style.TextColor;
                this.label.FontSize = style.FontSize;
                this.label.FontFamily = style.FontFamily;
                this.label.HeightRequest = level != null ? level.HeaderHeight : -1;
                this.label.LineBreakMode = level == null && leafSettings.TextFormatOption == TextFormatOption.Wrap ? LineBreakMode.WordWrap : LineBreakMode.TailTruncation;
                this.label.IsVisible = level != null || leafSettings.TextFormatOption != TextFormatOption.Hide
                    || this.Item.DataLabel.Measure(style.FontSize).Width <= this.Item.ViewPortBounds.Width;
            }
        }
    }
}
