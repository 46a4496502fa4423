// Stand-in for Syncfusion.Maui.DataSource: summary rows and columns, and their texts computed from
// the records they summarize.
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Syncfusion.Maui.Data
{
    /// <summary>
    /// How a summary column aggregates its values.
    /// </summary>
    public enum SummaryType
    {
        /// <summary>Counts the records: {Count}.</summary>
        CountAggregate,

        /// <summary>Aggregates the values as integers: {Count}, {Sum}, {Min}, {Max}, {Average}.</summary>
        Int32Aggregate,

        /// <summary>Aggregates the values as doubles: {Count}, {Sum}, {Min}, {Max}, {Average}.</summary>
        DoubleAggregate,
    }

    /// <summary>
    /// A summary row: a title and the columns it summarizes.
    /// </summary>
    public interface ISummaryRow
    {
        /// <summary>
        /// Gets the title; "{Name}" stands for the text of the summary column of that name.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets a value indicating whether the row shows its title across the row rather than a
        /// text under each summarized column.
        /// </summary>
        bool ShowSummaryInRow { get; }

        /// <summary>
        /// Gets the summary columns.
        /// </summary>
        ObservableCollection<ISummaryColumn> SummaryColumns { get; }
    }

    /// <summary>
    /// A summary of one property's values.
    /// </summary>
    public interface ISummaryColumn
    {
        /// <summary>
        /// Gets the name by which a row's title refers to it.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the property that is summarized.
        /// </summary>
        string MappingName { get; }

        /// <summary>
        /// Gets the text format: "{Sum:C0}" stands for the sum in currency format.
        /// </summary>
        string Format { get; }

        /// <summary>
        /// Gets how the values are aggregated.
        /// </summary>
        SummaryType SummaryType { get; }
    }

    /// <summary>
    /// Computes the texts of summaries.
    /// </summary>
    public static class SummaryCreator
    {
        private static readonly Regex Placeholder = new(@"\{(\w+)(?::([^}]*))?\}");

        /// <summary>
        /// Gets the text of a summary row shown across the row: its title with each summary
        /// column's text in place of "{Name}".
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="view">The view whose items are summarized.</param>
        /// <param name="title">A title to use instead of the row's, or null.</param>
        /// <returns>The text.</returns>
        public static string GetSummaryDisplayTextForRow(SummaryRecordEntry summary, ICollectionViewAdv view, string? title)
        {
            var provider = view.GetPropertyAccessProvider();
            return Placeholder.Replace(title ?? summary.SummaryRow.Title ?? string.Empty, match =>
            {
                var column = summary.SummaryRow.SummaryColumns.FirstOrDefault(candidate => candidate.Name == match.Groups[1].Value);
                return column == null ? match.Value : GetText(column, summary.Records, provider);
            });
        }

        /// <summary>
        /// Gets the text of the summary column of a property.
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="mappingName">The summarized property.</param>
        /// <param name="view">The view whose items are summarized.</param>
        /// <returns>The text, or an empty text when no summary column summarizes the property.</returns>
        public static string GetSummaryDisplayText(SummaryRecordEntry summary, string mappingName, ICollectionViewAdv view)
        {
            var column = summary.SummaryRow.SummaryColumns.FirstOrDefault(candidate => candidate.MappingName == mappingName);
            return column == null ? string.Empty : GetText(column, summary.Records, view.GetPropertyAccessProvider());
        }

        private static string GetText(ISummaryColumn column, IReadOnlyList<RecordEntry> records, IPropertyAccessProvider provider)
        {
            var values = records.Select(record => provider.GetValue(record.Data, column.MappingName)).Where(value => value != null).ToList();
            return Placeholder.Replace(column.Format ?? "{Count}", match =>
            {
                object? result = Aggregate(column.SummaryType, match.Groups[1].Value, values!, records.Count);
                var format = match.Groups[2].Success ? match.Groups[2].Value : null;
                return result is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : result?.ToString() ?? match.Value;
            });
        }

        private static object? Aggregate(SummaryType type, string name, List<object> values, int count)
        {
            if (name == "Count")
            {
                return type == SummaryType.CountAggregate ? count : values.Count;
            }

            if (type == SummaryType.Int32Aggregate)
            {
                var numbers = values.Select(value => Convert.ToInt32(value, CultureInfo.InvariantCulture)).ToList();
                return name switch
                {
                    "Sum" => numbers.Sum(),
                    "Min" => numbers.DefaultIfEmpty().Min(),
                    "Max" => numbers.DefaultIfEmpty().Max(),
                    "Average" => numbers.Count == 0 ? 0d : numbers.Average(),
                    _ => null,
                };
            }

            if (type == SummaryType.DoubleAggregate)
            {
                var numbers = values.Select(value => Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToList();
                return name switch
                {
                    "Sum" => numbers.Sum(),
                    "Min" => numbers.DefaultIfEmpty().Min(),
                    "Max" => numbers.DefaultIfEmpty().Max(),
                    "Average" => numbers.Count == 0 ? 0d : numbers.Average(),
                    _ => null,
                };
            }

            return null;
        }
    }
}
