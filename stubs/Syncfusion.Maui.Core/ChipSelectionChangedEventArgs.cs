// Stand-in for Syncfusion.Maui.Core: the change of a chip group's selection.
namespace Syncfusion.Maui.Core.Chips
{
    /// <summary>
    /// The item a tap selected in a chip group, and the item it deselected.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionChangedEventArgs"/> class.
        /// </summary>
        /// <param name="addedItem">The item selected now, if any.</param>
        /// <param name="removedItem">The item no longer selected, if any.</param>
        public SelectionChangedEventArgs(object? addedItem, object? removedItem)
        {
            this.AddedItem = addedItem;
            this.RemovedItem = removedItem;
        }

        /// <summary>Gets the item selected now.</summary>
        public object? AddedItem { get; }

        /// <summary>Gets the item no longer selected.</summary>
        public object? RemovedItem { get; }
    }
}
