namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the information of a <see cref="SfTreeMap"/> item: its data item and group level.
    /// It is the binding context of the leaf item and tooltip templates, and the entry of
    /// <see cref="SfTreeMap.SelectedItems"/>.
    /// </summary>
    public class TreeMapItemInfo
    {
        /// <summary>
        /// Gets or sets the data item of a leaf item, or the group's value of a group item.
        /// </summary>
        public object? Item { get; set; }

        /// <summary>
        /// Gets or sets the index of the group level of the item; -1 for a leaf item.
        /// </summary>
        public int GroupLevel { get; set; }

        /// <summary>
        /// Gets a value indicating whether the item is selected.
        /// </summary>
        public bool IsSelected { get; internal set; }
    }
}
