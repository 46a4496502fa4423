// Stand-in for Syncfusion.Maui.Gauges: keeps a gauge's axes, pointers, ranges and their content
// views as its logical children, so that they take its binding context and show in its tree.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// Joins the elements of a gauge's collections and content properties to their owner.
    /// </summary>
    internal static class GaugeChildren
    {
        /// <summary>
        /// Creates a collection whose items become the owner's children as they are added.
        /// </summary>
        internal static ObservableCollection<T> Create<T>(Element owner, Action<T>? added = null)
            where T : Element
        {
            var items = new ObservableCollection<T>();
            items.CollectionChanged += (sender, e) =>
            {
                foreach (T item in e.OldItems ?? Array.Empty<T>())
                {
                    owner.RemoveLogicalChild(item);
                }

                foreach (T item in e.NewItems ?? Array.Empty<T>())
                {
                    owner.AddLogicalChild(item);
                    added?.Invoke(item);
                }
            };
            return items;
        }

        /// <summary>
        /// Puts the new content view in the old one's place among the owner's children.
        /// </summary>
        internal static void Replace(BindableObject owner, object? oldValue, object? newValue)
        {
            if (oldValue is Element oldChild)
            {
                ((Element)owner).RemoveLogicalChild(oldChild);
            }

            if (newValue is Element newChild)
            {
                ((Element)owner).AddLogicalChild(newChild);
            }
        }
    }
}
