// Stand-in for Syncfusion.Maui.Core: hands each item of a collection change on to the caller's
// insert, remove and reset actions.
using System.Collections.Specialized;

namespace Syncfusion.Maui.Core.Internals
{
    /// <summary>
    /// Applies collection changes item by item.
    /// </summary>
    public static class CollectionChangedExtensions
    {
        /// <summary>
        /// Calls <paramref name="insert"/> for each new item (with its index, or -1 when the change
        /// names none), <paramref name="remove"/> for each old item, and <paramref name="reset"/>
        /// when the whole collection changed. A replace removes and then inserts; a move does both.
        /// </summary>
        /// <param name="e">The change.</param>
        /// <param name="insert">Called with an item, its index and whether it may be added.</param>
        /// <param name="remove">Called with an item and its old index.</param>
        /// <param name="reset">Called when the collection was reset.</param>
        public static void ApplyCollectionChanges(this NotifyCollectionChangedEventArgs e, Action<object, int, bool> insert, Action<object, int> remove, Action reset)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                reset();
                return;
            }

            if (e.OldItems != null && e.Action != NotifyCollectionChangedAction.Add)
            {
                for (var i = 0; i < e.OldItems.Count; i++)
                {
                    remove(e.OldItems[i]!, e.OldStartingIndex < 0 ? -1 : e.OldStartingIndex + i);
                }
            }

            if (e.NewItems != null && e.Action != NotifyCollectionChangedAction.Remove)
            {
                for (var i = 0; i < e.NewItems.Count; i++)
                {
                    insert(e.NewItems[i]!, e.NewStartingIndex < 0 ? -1 : e.NewStartingIndex + i, true);
                }
            }
        }

        /// <summary>
        /// Calls <paramref name="insert"/> for each new item, <paramref name="remove"/> for each old
        /// item, and <paramref name="reset"/> when the whole collection changed.
        /// </summary>
        /// <param name="e">The change.</param>
        /// <param name="insert">Called with an item that was added.</param>
        /// <param name="remove">Called with an item that was removed.</param>
        /// <param name="reset">Called when the collection was reset.</param>
        public static void ApplyCollectionChanges(this NotifyCollectionChangedEventArgs e, Action<object> insert, Action<object> remove, Action reset)
        {
            e.ApplyCollectionChanges((item, index, canAdd) => insert(item), (item, index) => remove(item), reset);
        }
    }
}
