using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Syncfusion.Maui.Data;

namespace Syncfusion.Maui.DataGrid.Exporting
{
    /// <summary>
    /// Helpers shared by the Excel and PDF exporting: which unbound rows stand where, colour and
    /// number format conversions for Excel, column indexes and group captions.
    /// </summary>
    internal static class ExportingHelper
    {
        /// <summary>
        /// Gets the unbound rows of a block: with the top position, the fixed-top rows (not below
        /// the summaries) or the top rows (below them); with the bottom position, the bottom rows
        /// (not below the summaries) or the fixed-bottom rows (below them).
        /// </summary>
        internal static IEnumerable<DataGridUnboundRow> GetUnboundRows(SfDataGrid dataGrid, DataGridUnboundRowPosition position, bool belowSummary)
        {
            var wanted = position == DataGridUnboundRowPosition.Top
                ? (belowSummary ? DataGridUnboundRowPosition.Top : DataGridUnboundRowPosition.FixedTop)
                : (belowSummary ? DataGridUnboundRowPosition.FixedBottom : DataGridUnboundRowPosition.Bottom);
            return dataGrid.UnboundRows.Where(row => row.Position == wanted).ToList();
        }

        /// <summary>
        /// Converts a colour to the Excel colour with the same parts.
        /// </summary>
        internal static Syncfusion.Drawing.Color ConvertToExcelColor(Color color)
        {
            color.ToRgba(out byte red, out byte green, out byte blue, out byte alpha);
            return Syncfusion.Drawing.Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Gets a column's position among the exported columns, or -1.
        /// </summary>
        internal static int GetColumnIndex(DataGridColumn column, IEnumerable<DataGridColumn> columns) => columns.ToList().IndexOf(column);

        /// <summary>
        /// Gets the embedded resource name that an image made by ImageSource.FromResource loads:
        /// the name its loading function holds; an empty name for other images.
        /// </summary>
        internal static string GetImagePath(StreamImageSource imageSource)
        {
            var loader = imageSource?.Stream?.Target;
            return loader?.GetType().GetFields().Where(field => field.FieldType == typeof(string)).Select(field => (string)field.GetValue(loader)).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Converts a .NET format of a column ("C2", "N0", "D", "d" for dates ...) to the Excel
        /// number format that shows the value the same way.
        /// </summary>
        internal static string GetExcelNumberFormat(object cellValue, string format)
        {
            var culture = CultureInfo.CurrentCulture;
            if (cellValue is DateTime)
            {
                return (format switch
                {
                    "d" => culture.DateTimeFormat.ShortDatePattern,
                    "D" => culture.DateTimeFormat.LongDatePattern,
                    "g" => culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.ShortTimePattern,
                    "G" => culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern,
                    "t" => culture.DateTimeFormat.ShortTimePattern,
                    "T" => culture.DateTimeFormat.LongTimePattern,
                    _ => format,
                }).ToLowerInvariant().Replace("tt", "AM/PM");
            }

            if (format.Length == 0 || !char.IsLetter(format[0]) || (format.Length > 1 && !int.TryParse(format.Substring(1), out _)))
            {
                return format;
            }

            var digits = format.Length > 1 ? int.Parse(format.Substring(1), CultureInfo.InvariantCulture) : -1;
            string Decimals(int standard) => (digits < 0 ? standard : digits) > 0 ? "." + new string('0', digits < 0 ? standard : digits) : string.Empty;
            return char.ToUpperInvariant(format[0]) switch
            {
                'C' => "\"" + culture.NumberFormat.CurrencySymbol + "\"#,##0" + Decimals(culture.NumberFormat.CurrencyDecimalDigits),
                'N' => "#,##0" + Decimals(culture.NumberFormat.NumberDecimalDigits),
                'F' => "0" + Decimals(culture.NumberFormat.NumberDecimalDigits),
                'P' => "0" + Decimals(culture.NumberFormat.PercentDecimalDigits) + "%",
                'E' => "0" + Decimals(6) + "E+000",
                'D' => new string('0', Math.Max(1, digits)),
                _ => "General",
            };
        }

        /// <summary>
        /// Gets the position of a summary column's grid column among the grid's columns less the
        /// excluded ones, or -1.
        /// </summary>
        internal static int ResolveSummaryColumnIndex(SfDataGrid dataGrid, string mappingName, List<string> excludedColumns) =>
            dataGrid.Columns.Where(column => !excludedColumns.Contains(column.MappingName)).ToList().FindIndex(column => column.MappingName == mappingName);

        /// <summary>
        /// Gets a group's caption as the grid shows it, by its caption format.
        /// </summary>
        internal static string GetCaptionSummaryRowDetails(SfDataGrid dataGrid, Group group) => dataGrid.GetGroupCaptionText(group);
    }
}
