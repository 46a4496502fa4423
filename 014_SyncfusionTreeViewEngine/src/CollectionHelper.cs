/*
 * Reads and writes property values on arbitrary objects by name using reflection, and sorts tree
 * node collections. PropertyInfoExtensions accepts either a plain name or a dotted path whose
 * segments may carry a bracketed index, such as "Orders[2].Total". It walks that path one segment
 * at a time and builds a fresh PropertyInfoCollection for the type reached after each step.
 * PropertyInfoCollection is the name-to-PropertyInfo map those walks look names up in.
 * SortingHelper turns SortDescriptor values into TreeViewNodeComparerBase instances and rebuilds
 * node collections in sorted order, optionally down every level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.TreeView;

#pragma warning disable 1591
namespace Syncfusion.TreeView.Engine
{
    #region Class - PropertyInfoExtensions

    /// <summary>
    /// Stateless helpers. The PropertyInfoCollection passed in must describe the runtime type of
    /// the record, because the first path segment is looked up in it rather than on the record
    /// itself.
    /// </summary>
    internal static class PropertyInfoExtensions
    {
        #region Methods

        /// <summary>
        /// Splits a segment such as "Items[3]" into propName "Items" and indexer "3" and returns
        /// true. A segment without '[' is left untouched and returns false. The index text is taken
        /// between the first '[' and the first ']', so only one index per segment is read.
        /// </summary>
        public static bool IsIndexerProperty(ref string propName, ref string indexer)
        {
            int start = propName.IndexOf('[');

            if (start > -1)
            {
                int end = propName.IndexOf(']');
                // For "Items[3]", start is 5 and end is 7, so Substring(6, 1) yields "3" and
                // Substring(0, 5) yields "Items".
                indexer = propName.Substring(start + 1, end - start - 1);
                propName = propName.Substring(0, start);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null rather than throwing when the name, record or collection is null, or when a
        /// plain name has no matching property.
        /// </summary>
        public static object GetValue(PropertyInfoCollection collection, object record, string columnName)
        {
            if (columnName is null || record is null || collection is null)
            {
                return null;
            }

            var properties = collection;
            // Names containing neither '.' nor '[' are resolved with a single lookup; anything
            // else goes through the path walk.
            if (!(columnName.Contains(".") || columnName.Contains("[")))
            {
                var propInfo = properties.Find(columnName, true);
                if (propInfo == null) return null;
                return propInfo.GetValue(record);
            }
            var propNames = columnName.Split('.');
            return GetComplexPropertyValue(propNames, collection, record);
        }

        /// <summary>
        /// Walks the path left to right, replacing value with the property read at each step. It
        /// returns null as soon as a segment names no property on the current type or any step
        /// yields null, so a null anywhere along "Customer.Address.City" gives null instead of an
        /// exception. Errors from converting or applying an index propagate to the caller.
        /// </summary>
        public static object GetComplexPropertyValue(string[] prop, PropertyInfoCollection properties, object record)
        {
            var value = record;

            for (var i = 0; i < prop.Length; i++)
            {
                var propName = prop[i];
                var indexer = string.Empty;
                var isIndexer = IsIndexerProperty(ref propName, ref indexer);
                var propInfo = properties.Find(propName, true);
                if (propInfo != null)
                {
                    value = propInfo.GetValue(value);
                }
                else
                {
                    return null;
                }

                if (value == null)
                    return null;

                if (isIndexer)
                {
                    try
                    {
                        // Arrays are indexed by an int parsed from the index text. Other objects
                        // are indexed through their public property named "Item", which is the
                        // name C# gives indexers, with the text converted to the indexer's first
                        // parameter type; for a List<T>, "2" becomes the int 2.
                        if (value.GetType().IsArray)
                        {
                            var index = Convert.ToInt32(indexer);

                            var array = (Array)value;
                            value = array.GetValue(index);
                        }
                        else
                        {
                            var itemInfo = value.GetType().GetProperties().FirstOrDefault(item => item.Name == "Item");
                            var parameters = itemInfo.GetIndexParameters();
                            var index = Convert.ChangeType(indexer, parameters[0].ParameterType);
                            value = itemInfo.GetValue(value, new object[] { index });
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    if (value == null)
                        return null;
                }

                if (i == prop.Length)
                {
                    break;
                }

                // The next segment is looked up among the properties of the runtime type just
                // reached, which may differ from the declared property type.
                properties = new PropertyInfoCollection(value.GetType());
            }

            return value;
        }

        /// <summary>
        /// Throws when any argument is null. A plain name is set through the collection lookup, and
        /// the method returns true whether or not a property of that name exists. A path defers to
        /// SetComplexPropertyValue and returns its result.
        /// </summary>
        public static bool SetValue(PropertyInfoCollection collection, object record, object value, string columnName)
        {
            if (columnName is null || collection is null || record is null)
            {
                throw new InvalidOperationException("ColumnName, Record and PropertyInfoCollection should not be NULL");
            }

            var properties = collection;

            if (!(columnName.Contains(".") || columnName.Contains("[")))
            {
                var propInfo = properties.Find(columnName, true);

                propInfo?.SetValue(record, value);
            }
            else
            {
                var propNames = columnName.Split('.');
                return SetComplexPropertyValue(propNames, properties, record, value);
            }

            return true;
        }

        /// <summary>
        /// Navigates to the object that owns the last segment in the same way
        /// GetComplexPropertyValue does, then writes there. It returns false when a segment is not
        /// found, an intermediate value is null, or the final target is read-only, and true only
        /// after a write. For "Address.City", the first pass reads Address and the second pass sets
        /// City on it.
        /// </summary>
        public static bool SetComplexPropertyValue(string[] prop, PropertyInfoCollection properties, object record, object value)
        {
            var temp = record;

            for (var i = 0; i < prop.Length; i++)
            {
                var indexer = string.Empty;
                var propName = prop[i];
                var isIndexer = IsIndexerProperty(ref propName, ref indexer);
                var propInfo = properties.Find(propName, true);
                // A final segment without an index is resolved with GetProperty on the runtime
                // type of the current object, not through the collection. The write is refused
                // when that property has no setter.
                if (i == prop.Length - 1 && !isIndexer)
                {
                    var p = temp.GetType().GetProperty(propName);
                    if (p == null || !p.CanWrite)
                    {
                        return false;
                    }

                    p.SetValue(temp, value);
                    return true;
                }

                if (propInfo != null)
                {
                    temp = propInfo.GetValue(temp);
                }
                else
                {
                    return false;
                }

                if (temp == null)
                    return false;

                if (isIndexer)
                {
                    try
                    {
                        if (temp.GetType().IsArray)
                        {
                            var index = Convert.ToInt32(indexer);

                            var array = (Array)temp;
                            // When the indexed segment is the last one, the element itself is
                            // replaced. For example, "Scores[1]" writes value into slot 1 of the
                            // Scores array instead of assigning the Scores property.
                            if (i == prop.Length - 1)
                            {
                                array.SetValue(value, index);
                                return true;
                            }

                            temp = array.GetValue(index);
                        }
                        else
                        {
                            var itemInfo = temp.GetType().GetProperties().FirstOrDefault(item => item.Name == "Item");
                            var parameters = itemInfo.GetIndexParameters();
                            var index = Convert.ChangeType(indexer, parameters[0].ParameterType);
                            if (i == prop.Length - 1)
                            {
                                if (!itemInfo.CanWrite)
                                    return false;

                                itemInfo.SetValue(temp, value, new object[] { index });
                                return true;
                            }

                            temp = itemInfo.GetValue(temp, new object[] { index });
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    if (temp == null)
                        return false;
                }

                properties = new PropertyInfoCollection(temp.GetType());
            }

            return false;
        }

        #endregion
    }
    #endregion

    #region Class - PropertyInfoCollection

    /// <summary>
    /// Maps each public property name of one type to its PropertyInfo. One is built for every type
    /// reached during a path walk.
    /// </summary>
    internal class PropertyInfoCollection : Dictionary<string, PropertyInfo>
    {
        #region Fields

        #region Private Fields

        private Type type;

        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Rejects a null type, then adds every property returned by GetProperties, keyed by its
        /// name.
        /// </summary>
        public PropertyInfoCollection(Type type)
        {
            if (type == null)
            {
                throw new InvalidOperationException("Type cannot be null");
            }

            this.Type = type;

            type.GetProperties().ForEach(p => this.Add(p.Name, p));
        }

        #endregion

        #region Properties

        #region Private Properties

        private Type Type
        {
            set { this.type = value; }
        }

        #endregion

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Looks the name up with the dictionary's own key comparison and returns null when it is
        /// absent.
        /// </summary>
        public PropertyInfo Find(string name, bool ignoreCase)
        {
            if (ContainsKey(name))
            {
                return this[name];
            }

            return null;
        }

        #endregion

        #endregion
    }

    #endregion

    /// <summary>
    /// Provides the ability to create, modify, and use a sorting expression.
    /// </summary>
    public class SortDescriptor : BindableObject
    {
        #region Fields

        /// <summary>
        /// Identifies the <see cref="PropertyName"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PropertyNameProperty =
            BindableProperty.Create(
                nameof(PropertyName),
                typeof(string),
                typeof(SortDescriptor),
                string.Empty);

        /// <summary>
        /// Identifies the <see cref="Direction"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DirectionProperty =
            BindableProperty.Create(nameof(Direction), typeof(TreeViewSortDirection), typeof(SortDescriptor), TreeViewSortDirection.Ascending);

        /// <summary>
        /// Identifies the <see cref="Comparer"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ComparerProperty = BindableProperty.Create(
            nameof(Comparer),
            typeof(IComparer<object>),
            typeof(SortDescriptor),
            null);

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SortDescriptor"/> class.
        /// </summary>
        public SortDescriptor()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the PropertyName for sorting operation.
        /// </summary>
        /// <value>
        /// The property name.
        /// </value>
        public string PropertyName
        {
            get
            {
                return (string)GetValue(PropertyNameProperty);
            }

            set
            {
                SetValue(PropertyNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the direction to perform sorting. It can be either ascending or descending.
        /// </summary>
        public TreeViewSortDirection Direction
        {
            get
            {
                return (TreeViewSortDirection)GetValue(DirectionProperty);
            }

            set
            {
                SetValue(DirectionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the comparer to perform sorting.
        /// </summary>
        /// <remarks>
        /// This property has higher precedence to sort the source than that of the <see cref="Direction"/> property.
        /// </remarks>
        public IComparer<object> Comparer
        {
            get
            {
                return (IComparer<object>)GetValue(ComparerProperty);
            }

            set
            {
                SetValue(ComparerProperty, value);
            }
        }
        #endregion
    }

    /// <summary>
    /// Rebuilds TreeViewNodeCollections in sorted order from either a node comparer or a set of
    /// sort descriptors.
    /// </summary>
    internal static class SortingHelper
    {
        #region Internal Methods
        /// <summary>
        /// Sorts a snapshot of the nodes, then clears the collection and adds the nodes back in
        /// sorted order between Suspend and Resume. With SortChildNodes set, each re-added node's
        /// children are sorted with the same comparer before the next sibling is added, so the
        /// whole subtree is ordered by the time Resume runs. Null or empty input, or a null
        /// comparer, leaves the collection as it is.
        /// </summary>
        internal static void Sort(TreeViewNodeCollection records, IComparer<TreeViewNode> comparer, bool SortChildNodes = false)
        {
            if (records is null || records.Count == 0 || comparer is null)
            {
                return;
            }

            var sorted = records.ToList();
            // List.Sort is not a stable sort, so nodes the comparer treats as equal may come back
            // in a different relative order.
            sorted.Sort(comparer);

            records.Suspend();
            records.Clear();

            foreach (var item in sorted)
            {
                records.Add(item);

                if (SortChildNodes && item.ChildNodes != null && item.ChildNodes.Count > 0)
                    Sort(item.ChildNodes, comparer, SortChildNodes);
            }

            records.Resume();
        }

        /// <summary>
        /// Orders the nodes by their "Order" property through a TreeViewNodeComparerBase,
        /// descending into child nodes unless sortChildNodes is false.
        /// </summary>
        internal static void ClearSort(TreeViewNodeCollection records, TreeViewSortDirection direction = TreeViewSortDirection.Ascending, bool sortChildNodes = true)
        {
            if (records is null || records.Count == 0)
                return;

            var sortDescriptor = new SortDescriptor()
            {
                PropertyName = "Order",
                Direction = direction
            };

            SortingHelper.Sort(records, new TreeViewNodeComparerBase(sortDescriptor), sortChildNodes);
        }

        /// <summary>
        /// Applies each descriptor as a full re-sort of the collection in turn, so the descriptor
        /// applied last decides the final order. The comparer is built with false for a
        /// TreeUnboundCollectionView and with true for every other view.
        /// </summary>
        internal static void Sort(TreeViewNodeCollection records, ObservableCollection<SortDescriptor> sortDescriptors, TreeCollectionView treeView, bool sortChildNodes = false)
        {
            if (records is null || !(records.Count > 0))
            {
                return;
            }

            foreach (var sortDescriptor in sortDescriptors)
            {
                if (treeView is TreeUnboundCollectionView)
                {
                    SortingHelper.Sort(records, new TreeViewNodeComparerBase(sortDescriptor, false), sortChildNodes);
                }
                else
                {
                    SortingHelper.Sort(records, new TreeViewNodeComparerBase(sortDescriptor, true), sortChildNodes);
                }
            }
        }
        #endregion
    }
}
