using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Reads values from data items by property path.
    /// </summary>
    internal static class TreeViewCollectionHelper
    {
        /// <summary>
        /// Gets the value at a property path, such as "Address.City", of an item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="propertyPath">The path.</param>
        /// <returns>The value, or null when the item, the path or a property on it is missing.</returns>
        internal static object GetValue(object item, string propertyPath)
        {
            if (item == null || string.IsNullOrEmpty(propertyPath))
            {
                return null;
            }

            return PropertyInfoExtensions.GetValue(new PropertyInfoCollection(item.GetType()), item, propertyPath);
        }

        /// <summary>
        /// Runs an action for each item.
        /// </summary>
        internal static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }

    /// <summary>
    /// Compares two nodes by the value that a sort descriptor names, read from their data items in
    /// a bound tree and from the nodes themselves otherwise.
    /// </summary>
    internal class TreeViewNodeComparerBase : IComparer<TreeViewNode>
    {
        private readonly SortDescriptor sortDescriptor;

        private readonly bool isBound;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewNodeComparerBase"/> class.
        /// </summary>
        /// <param name="sortDescriptor">The property, direction or comparer to sort by.</param>
        /// <param name="isBound">Whether values are read from the nodes' data items.</param>
        public TreeViewNodeComparerBase(SortDescriptor sortDescriptor, bool isBound = false)
        {
            this.sortDescriptor = sortDescriptor;
            this.isBound = isBound;
        }

        /// <inheritdoc/>
        public int Compare(TreeViewNode x, TreeViewNode y)
        {
            var first = this.isBound ? x.Content : x;
            var second = this.isBound ? y.Content : y;
            if (this.sortDescriptor.Comparer != null)
            {
                return this.sortDescriptor.Comparer.Compare(first, second);
            }

            var result = Comparer.Default.Compare(
                TreeViewCollectionHelper.GetValue(first, this.sortDescriptor.PropertyName),
                TreeViewCollectionHelper.GetValue(second, this.sortDescriptor.PropertyName));
            return this.sortDescriptor.Direction == TreeViewSortDirection.Descending ? -result : result;
        }
    }
}
