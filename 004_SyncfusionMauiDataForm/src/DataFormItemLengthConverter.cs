/*
 * Converts between text and DataFormItemLength so a length can be written as a string. A plain
 * number gives a default length, and a number followed by an asterisk gives a star length, both
 * parsed with the invariant culture. The reverse conversion writes those same forms back.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Maui.DataForm
{
    [Browsable(false)]
    public class DataFormItemLengthConverter : TypeConverter
    {
        #region Override Methods

        public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
        {
            return true;
        }

        public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object value)
        {
            string? text = value?.ToString();
            if (text == null)
            {
                return null;
            }

            text = text.Trim();
            double length;
            // Example: " 2.5* " is trimmed to "2.5*", the slice drops the asterisk and "2.5"
            // parses, giving a star length of 2.5. A lone "*" slices to an empty string, fails
            // both parses and returns null.
            if (text.EndsWith("*", StringComparison.Ordinal) && double.TryParse(text[..^1], NumberStyles.Number, CultureInfo.InvariantCulture, out length))
            {
                return new DataFormItemLength(length, DataFormItemLengthUnitType.Star);
            }

            if (double.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out length))
            {
                return new DataFormItemLength(length);
            }

            return null;
        }

        public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type destinationType)
        {
            if (value is not DataFormItemLength length)
            {
                return null;
            }

            // Star lengths get the asterisk appended, so ConvertFrom can read the output back as a
            // star length.
            if (length.IsStar)
            {
                return length.Value.ToString(CultureInfo.InvariantCulture) + "*";
            }

            return length.Value.ToString(CultureInfo.InvariantCulture) ?? "";
        }

        #endregion
    }
}
