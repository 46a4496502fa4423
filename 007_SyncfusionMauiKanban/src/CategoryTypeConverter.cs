using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Maui.Kanban.Internals
{
    /// <summary>
    /// Reads a column's categories from text: the names separated by commas, each trimmed, such as
    /// "Open, In Progress".
    /// </summary>
    public class CategoryTypeConverter : TypeConverter
    {
        /// <inheritdoc/>
        public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc/>
        public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object value)
        {
            if (value is string text)
            {
                return text.Split(',').Select(category => (object)category.Trim()).ToList();
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
