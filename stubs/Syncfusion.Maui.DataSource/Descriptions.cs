// Stand-in for Syncfusion.Maui.DataSource: the sort and group descriptions that a data source's
// owner sets, and the group that a grouped data source shows before its items.
using System.ComponentModel;

namespace Syncfusion.Maui.DataSource
{
    /// <summary>
    /// A property that a data source sorts its items by, and the direction.
    /// </summary>
    public class SortDescription
    {
        /// <summary>Gets or sets the property's name, or a dotted path.</summary>
        public string PropertyName { get; set; } = string.Empty;

        /// <summary>Gets or sets the direction.</summary>
        public ListSortDirection Direction { get; set; }
    }

    /// <summary>
    /// How a data source groups its items: by a property, or by a key that a selector gives.
    /// </summary>
    public class GroupDescription
    {
        /// <summary>Gets or sets the property's name, or a dotted path.</summary>
        public string PropertyName { get; set; } = string.Empty;

        /// <summary>Gets or sets what gives an item's group key; when null, the property's value is the key.</summary>
        public Func<object, object?>? KeySelector { get; set; }
    }
}

namespace Syncfusion.Maui.DataSource.Extensions
{
    /// <summary>
    /// A group of a data source's items that share a key.
    /// </summary>
    public class GroupResult
    {
        /// <summary>Gets the key that the group's items share.</summary>
        public object? Key { get; internal set; }

        /// <summary>Gets the group's items, in display order.</summary>
        public IList<object> Items { get; } = new List<object>();

        /// <summary>Gets the number of the group's items.</summary>
        public int Count => this.Items.Count;

        /// <summary>Gets or sets a value indicating whether the group's items are shown; it applies when the data source is refreshed.</summary>
        public bool IsExpand { get; set; } = true;
    }
}
