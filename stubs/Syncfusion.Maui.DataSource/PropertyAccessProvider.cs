// Stand-in for Syncfusion.Maui.DataSource: reads an item's value by property name or dotted path,
// for the views that sort, group, filter and summarize items.
using System.Data;
using System.Reflection;
using Syncfusion.Maui.Data;
using Syncfusion.Maui.DataSource.Extensions;

namespace Syncfusion.Maui.Data
{
    /// <summary>
    /// Reads the values of a view's items.
    /// </summary>
    public interface IPropertyAccessProvider
    {
        /// <summary>
        /// Gets the value of a property of an item.
        /// </summary>
        /// <param name="record">The item.</param>
        /// <param name="propertyName">The property's name, or a dotted path.</param>
        /// <returns>The value, or null when the item has no such property.</returns>
        object? GetValue(object record, string propertyName);
    }
}

namespace Syncfusion.Maui.DataSource
{
    /// <summary>
    /// Reads item values through reflection.
    /// </summary>
    public class PropertyAccessProvider : IPropertyAccessProvider
    {
        /// <inheritdoc/>
        public object? GetValue(object record, string propertyName) => record.GetPropertyValue(propertyName);
    }
}

namespace Syncfusion.Maui.DataSource.Extensions
{
    /// <summary>
    /// Reads values from items by property path.
    /// </summary>
    public static class PropertyPathExtensions
    {
        /// <summary>
        /// Gets the value at a property path ("Name" or "Customer.Name") of an item; a data row's
        /// value is read by column name.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="path">The property path.</param>
        /// <returns>The value, or null when a step of the path is missing or null.</returns>
        public static object? GetPropertyValue(this object? item, string path)
        {
            foreach (var name in path.Split('.'))
            {
                item = item switch
                {
                    null => null,
                    DataRowView row => row.Row.Table.Columns.Contains(name) ? row[name] : null,
                    _ => item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(item),
                };
            }

            return item is DBNull ? null : item;
        }
    }
}
