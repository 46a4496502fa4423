// Stand-in for Syncfusion.Maui.DataSource: the view over a list of items that a data grid shows.
// It filters, sorts and groups the items by the descriptions its owner sets, computes the group
// and table summaries, and refreshes when the source list changes.
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using Syncfusion.Maui.DataSource;

namespace Syncfusion.Maui.Data
{
    /// <summary>
    /// A view over a list of items: the records in display order after filtering, sorting and
    /// grouping.
    /// </summary>
    public interface ICollectionViewAdv : INotifyCollectionChanged
    {
        /// <summary>
        /// Gets the records in display order.
        /// </summary>
        RecordsList Records { get; }

        /// <summary>
        /// Gets the group that holds the first level of groups.
        /// </summary>
        Group TopLevelGroup { get; }

        /// <summary>
        /// Gets the first level of groups, or null when the view is not grouped.
        /// </summary>
        IList<Group>? Groups { get; }

        /// <summary>
        /// Gets the properties the records are grouped by, outermost first.
        /// </summary>
        List<ColumnGroupDescription> GroupDescriptions { get; }

        /// <summary>
        /// Gets the properties the records are sorted by, first key first.
        /// </summary>
        List<SortDescription> SortDescriptions { get; }

        /// <summary>
        /// Gets or sets the test an item must pass to be shown; it applies on <see cref="RefreshFilter"/>.
        /// </summary>
        Predicate<object>? Filter { get; set; }

        /// <summary>
        /// Applies the filter again.
        /// </summary>
        void RefreshFilter();

        /// <summary>
        /// Gets the reader of the items' values.
        /// </summary>
        /// <returns>The reader.</returns>
        IPropertyAccessProvider GetPropertyAccessProvider();
    }

    /// <summary>
    /// A property that a view sorts by, and the direction.
    /// </summary>
    /// <param name="PropertyName">The property.</param>
    /// <param name="Direction">The direction.</param>
    public record SortDescription(string PropertyName, ListSortDirection Direction);

    /// <summary>
    /// A property that a view groups by.
    /// </summary>
    /// <param name="PropertyName">The property.</param>
    public record ColumnGroupDescription(string PropertyName);

    /// <summary>
    /// The view over a list of items.
    /// </summary>
    public class CollectionViewAdv : ICollectionViewAdv, IDisposable
    {
        private readonly IPropertyAccessProvider provider = new PropertyAccessProvider();
        private readonly Dictionary<object, RecordEntry> entries = new(ReferenceEqualityComparer.Instance);

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionViewAdv"/> class.
        /// </summary>
        /// <param name="source">The items.</param>
        public CollectionViewAdv(IEnumerable source)
        {
            this.SourceCollection = source;
            if (source is INotifyCollectionChanged changing)
            {
                changing.CollectionChanged += this.OnSourceCollectionChanged;
            }

            this.Refresh();
        }

        /// <inheritdoc/>
        public event NotifyCollectionChangedEventHandler? CollectionChanged;

        /// <summary>
        /// Gets the items.
        /// </summary>
        public IEnumerable SourceCollection { get; }

        /// <inheritdoc/>
        public RecordsList Records { get; private set; } = new();

        /// <inheritdoc/>
        public Group TopLevelGroup { get; private set; } = new(null, 0);

        /// <inheritdoc/>
        public IList<Group>? Groups => this.GroupDescriptions.Count > 0 ? this.TopLevelGroup.Groups : null;

        /// <inheritdoc/>
        public List<ColumnGroupDescription> GroupDescriptions { get; } = new();

        /// <inheritdoc/>
        public List<SortDescription> SortDescriptions { get; } = new();

        /// <inheritdoc/>
        public Predicate<object>? Filter { get; set; }

        /// <summary>
        /// Gets or sets the summary row shown in each group's caption, or null for none.
        /// </summary>
        public ISummaryRow? CaptionSummaryRow { get; set; }

        /// <summary>
        /// Gets the summary rows shown below each bottom-level group's records.
        /// </summary>
        public List<ISummaryRow> SummaryRows { get; } = new();

        /// <summary>
        /// Gets the summary rows over all records.
        /// </summary>
        public List<ISummaryRow> TableSummaryRows { get; } = new();

        /// <summary>
        /// Gets the items that pass the filter, in sorted order, before paging.
        /// </summary>
        protected List<object> ViewItems { get; private set; } = new();

        /// <inheritdoc/>
        public IPropertyAccessProvider GetPropertyAccessProvider() => this.provider;

        /// <inheritdoc/>
        public void RefreshFilter() => this.Refresh();

        /// <summary>
        /// Filters, sorts and groups the items again and computes the summaries.
        /// </summary>
        public void Refresh()
        {
            IEnumerable<object> items = this.SourceCollection is IListSource listSource ? listSource.GetList().Cast<object>() : this.SourceCollection.Cast<object>();
            if (this.Filter != null)
            {
                items = items.Where(item => this.Filter(item));
            }

            IOrderedEnumerable<object>? sorted = null;
            foreach (var sort in this.SortDescriptions)
            {
                Func<object, object?> key = item => this.provider.GetValue(item, sort.PropertyName);
                var descending = sort.Direction == ListSortDirection.Descending;
                sorted = sorted == null
                    ? (descending ? items.OrderByDescending(key, ValueComparer.Instance) : items.OrderBy(key, ValueComparer.Instance))
                    : (descending ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance));
            }

            this.ViewItems = (sorted ?? items).ToList();
            var shown = this.GetShownItems(this.ViewItems).Select(item => this.entries.TryGetValue(item, out var entry) ? entry : this.entries[item] = new RecordEntry(item)).ToList();
            this.TopLevelGroup = new Group(null, 0);
            if (this.GroupDescriptions.Count > 0)
            {
                this.AddGroups(this.TopLevelGroup, shown);
                this.Records = new RecordsList();
                this.Records.AddRange(this.TopLevelGroup.AllRecords());
            }
            else
            {
                this.Records = new RecordsList();
                this.Records.AddRange(shown);
            }

            this.Records.TableSummaries.AddRange(this.TableSummaryRows.Select(row => new SummaryRecordEntry(row, this.Records)));
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Stops following the source list.
        /// </summary>
        public void Dispose()
        {
            if (this.SourceCollection is INotifyCollectionChanged changing)
            {
                changing.CollectionChanged -= this.OnSourceCollectionChanged;
            }
        }

        /// <summary>
        /// Gets the items that the view shows of the filtered and sorted items: all of them.
        /// </summary>
        /// <param name="items">The filtered and sorted items.</param>
        /// <returns>The items shown.</returns>
        protected virtual IEnumerable<object> GetShownItems(List<object> items) => items;

        private void AddGroups(Group parent, List<RecordEntry> records)
        {
            var property = this.GroupDescriptions[parent.Level].PropertyName;
            var descending = this.SortDescriptions.Any(sort => sort.PropertyName == property && sort.Direction == ListSortDirection.Descending);
            var keyed = records.GroupBy(record => this.provider.GetValue(record.Data, property));
            foreach (var items in descending ? keyed.OrderByDescending(item => item.Key, ValueComparer.Instance) : keyed.OrderBy(item => item.Key, ValueComparer.Instance))
            {
                var group = new Group(items.Key, parent.Level + 1);
                if (group.Level < this.GroupDescriptions.Count)
                {
                    this.AddGroups(group, items.ToList());
                }
                else
                {
                    group.Records.AddRange(items);
                }

                var groupRecords = group.AllRecords().ToList();
                group.SummaryDetails = this.CaptionSummaryRow == null ? null : new SummaryRecordEntry(this.CaptionSummaryRow, groupRecords);
                group.Details.Summaries.AddRange(this.SummaryRows.Select(row => new SummaryRecordEntry(row, groupRecords)));
                parent.Groups.Add(group);
            }
        }

        private void OnSourceCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => this.Refresh();

        /// <summary>
        /// Orders values: null first, then by their own order when they have one, else by text.
        /// </summary>
        private sealed class ValueComparer : IComparer<object?>
        {
            public static readonly ValueComparer Instance = new();

            public int Compare(object? x, object? y)
            {
                if (x == null || y == null)
                {
                    return x == null ? (y == null ? 0 : -1) : 1;
                }

                return x is IComparable comparable && x.GetType() == y.GetType()
                    ? comparable.CompareTo(y)
                    : string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
            }
        }
    }
}
