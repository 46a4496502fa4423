// Stand-in for Syncfusion.Maui.DataSource: the records and groups that a view holds in display
// order, with the summary entries computed over them.
namespace Syncfusion.Maui.Data
{
    /// <summary>
    /// One item of a view.
    /// </summary>
    public class RecordEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecordEntry"/> class.
        /// </summary>
        /// <param name="data">The item.</param>
        public RecordEntry(object data)
        {
            this.Data = data;
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        public object Data { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the record's details view is shown.
        /// </summary>
        public bool IsExpanded { get; set; }
    }

    /// <summary>
    /// A list of records by index.
    /// </summary>
    public interface IRecordsEntryList : IEnumerable<RecordEntry>
    {
        /// <summary>
        /// Gets the number of records.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the record at an index.
        /// </summary>
        /// <param name="index">The index.</param>
        RecordEntry this[int index] { get; }
    }

    /// <summary>
    /// A view's records, with the table summaries computed over them.
    /// </summary>
    public abstract class RecordsListBase : List<RecordEntry>, IRecordsEntryList
    {
        /// <summary>
        /// Gets the table summaries, one for each table summary row of the view.
        /// </summary>
        public List<SummaryRecordEntry> TableSummaries { get; } = new();
    }

    /// <summary>
    /// A list of records.
    /// </summary>
    public class RecordsList : RecordsListBase
    {
    }

    /// <summary>
    /// A group of a grouped view: the records with one key, or its sub-groups.
    /// </summary>
    public class Group
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class.
        /// </summary>
        /// <param name="key">The key that the group's items share.</param>
        /// <param name="level">The group's level: 1 for the groups of the first description.</param>
        public Group(object? key, int level)
        {
            this.Key = key;
            this.Level = level;
        }

        /// <summary>
        /// Gets the key that the group's items share.
        /// </summary>
        public object? Key { get; }

        /// <summary>
        /// Gets the group's level: 0 for the top level, 1 for the groups of the first description.
        /// </summary>
        public int Level { get; }

        /// <summary>
        /// Gets the sub-groups; empty for a bottom-level group.
        /// </summary>
        public List<Group> Groups { get; } = new();

        /// <summary>
        /// Gets the records of a bottom-level group.
        /// </summary>
        public RecordsList Records { get; } = new();

        /// <summary>
        /// Gets the number of records in the group and its sub-groups.
        /// </summary>
        public int ItemsCount => this.Records.Count + this.Groups.Sum(group => group.ItemsCount);

        /// <summary>
        /// Gets a value indicating whether the group holds sub-groups or records.
        /// </summary>
        public bool IsGroups => this.Groups.Count > 0 || this.Records.Count > 0;

        /// <summary>
        /// Gets a value indicating whether the group holds records rather than sub-groups.
        /// </summary>
        public bool IsBottomLevel => this.Groups.Count == 0;

        /// <summary>
        /// Gets or sets a value indicating whether the group's rows are shown.
        /// </summary>
        public bool IsExpanded { get; set; } = true;

        /// <summary>
        /// Gets the caption summary, or null when the view has no caption summary row.
        /// </summary>
        public SummaryRecordEntry? SummaryDetails { get; internal set; }

        /// <summary>
        /// Gets the entry that holds the group's summaries.
        /// </summary>
        public GroupRecordEntry Details { get; } = new();

        /// <summary>
        /// Gets every record of the group and its sub-groups, in display order.
        /// </summary>
        /// <returns>The records.</returns>
        internal IEnumerable<RecordEntry> AllRecords() => this.Records.Concat(this.Groups.SelectMany(group => group.AllRecords()));
    }

    /// <summary>
    /// Holds a group's summaries.
    /// </summary>
    public class GroupRecordEntry
    {
        /// <summary>
        /// Gets the group summaries, one for each group summary row of the view.
        /// </summary>
        public List<SummaryRecordEntry> Summaries { get; } = new();
    }

    /// <summary>
    /// A summary row computed over a set of records.
    /// </summary>
    public class SummaryRecordEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryRecordEntry"/> class.
        /// </summary>
        /// <param name="summaryRow">The summary row.</param>
        /// <param name="records">The records it summarizes.</param>
        public SummaryRecordEntry(ISummaryRow summaryRow, IReadOnlyList<RecordEntry> records)
        {
            this.SummaryRow = summaryRow;
            this.Records = records;
        }

        /// <summary>
        /// Gets the summary row.
        /// </summary>
        public ISummaryRow SummaryRow { get; }

        /// <summary>
        /// Gets the records it summarizes.
        /// </summary>
        internal IReadOnlyList<RecordEntry> Records { get; }
    }
}
