// Stand-in for Syncfusion.Maui.Inputs: what a selection change of a combo box removed and added.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// The items a selection change removed and added.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionChangedEventArgs"/> class.
        /// </summary>
        /// <param name="removedItem">The item no longer selected, if any.</param>
        /// <param name="addedItem">The item newly selected, if any.</param>
        public SelectionChangedEventArgs(object? removedItem, object? addedItem)
        {
            this.RemovedItems = removedItem == null ? new List<object>() : new List<object> { removedItem };
            this.AddedItems = addedItem == null ? new List<object>() : new List<object> { addedItem };
        }

        /// <summary>Gets the items no longer selected.</summary>
        public IList<object> RemovedItems { get; }

        /// <summary>Gets the items newly selected.</summary>
        public IList<object> AddedItems { get; }
    }
}
