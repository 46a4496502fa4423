using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents what the tree map's layouts read from the tree map: its items, selection,
    /// brushes and the legend's items.
    /// </summary>
    internal interface ITreeMapInfo : ILegendItemsSource
    {
        /// <summary>
        /// Gets the top-level items of the tree map.
        /// </summary>
        List<TreeMapItem> Items { get; }

        /// <summary>
        /// Gets the selected items.
        /// </summary>
        ObservableCollection<TreeMapItemInfo> SelectedItems { get; }

        /// <summary>
        /// Gets the brush of the group items.
        /// </summary>
        Brush GroupItemBrush { get; }

        /// <summary>
        /// Gets the stroke of a hovered item.
        /// </summary>
        Brush HoveredItemStroke { get; }

        /// <summary>
        /// Gets the stroke of a hovered selected item.
        /// </summary>
        Brush SelectedItemHoverStroke { get; }

        /// <summary>
        /// Gets the stroke of the item that has keyboard focus.
        /// </summary>
        Brush KeyboardFocusedStroke { get; }

        /// <summary>
        /// Gets a value indicating whether the items flow from right to left.
        /// </summary>
        bool IsRTL { get; }

        /// <summary>
        /// Gets the brush settings of the leaf items, whose mappings the legend lists.
        /// </summary>
        TreeMapBrushSettings LeafItemBrushSettings { get; }

        /// <summary>
        /// Gets the legend's settings.
        /// </summary>
        TreeMapLegendSettings LegendSettings { get; }

        /// <summary>
        /// Gets the legend's items: one for each mapping of the leaf items' brush settings.
        /// </summary>
        IList<ILegendItem> ILegendItemsSource.LegendItems => this.LeafItemBrushSettings.GetLegendItems(this.LegendSettings);
    }

    /// <summary>
    /// Represents what an item of the tree map asks of the tree map: selection, layout and tooltip.
    /// </summary>
    internal interface ITreeMapItemInfo : ITreeMapInfo
    {
        /// <summary>
        /// Gets the stroke of a selected item.
        /// </summary>
        Brush SelectedItemStroke { get; }

        /// <summary>
        /// Raises the selection changed event.
        /// </summary>
        /// <param name="e">The event's data.</param>
        void TriggerSelectionChangedEvent(TreeMapSelectionChangedEventArgs e);

        /// <summary>
        /// Selects a tapped item, or drills down into it.
        /// </summary>
        /// <param name="item">The tapped item.</param>
        void UpdateSelectedItem(TreeMapItem item);

        /// <summary>
        /// Lays the items out again.
        /// </summary>
        void UpdateTreeMapLayout();

        /// <summary>
        /// Applies a change of a level's property.
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        void UpdateLevelsPropertyChange(string propertyName);

        /// <summary>
        /// Shows the tooltip of an item.
        /// </summary>
        /// <param name="point">Where the item was touched.</param>
        /// <param name="item">The item.</param>
        /// <param name="anchored">Whether the tooltip stays at the item.</param>
        void ShowTooltip(Point point, TreeMapItem item, bool anchored);

        /// <summary>
        /// Hides the tooltip.
        /// </summary>
        void HideTooltip();

        /// <summary>
        /// Makes the tree map the parent of a level.
        /// </summary>
        /// <param name="level">The level.</param>
        void UpdateParentElement(TreeMapLevel level);
    }

    /// <summary>
    /// Represents what the drill-down header reads from the tree map.
    /// </summary>
    internal interface ITreeMapHeaderInfo
    {
        /// <summary>
        /// Gets the group levels.
        /// </summary>
        ObservableCollection<TreeMapLevel> GroupLevels { get; }
    }
}
