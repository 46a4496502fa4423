// Stand-in for Syncfusion.Maui.DataSource: a data source shows the items of its source as its
// display items, and follows the source's changes: an added or removed item is added or removed
// there too, any other change rebuilds them at once. With a filter, sort or group descriptions
// set, the display items are the items that pass the filter, sorted, each group (ordered by key)
// before its items; a collapsed group's items are left out, and any change rebuilds them.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Syncfusion.Maui.DataSource.Extensions;

namespace Syncfusion.Maui.DataSource
{
    /// <summary>
    /// The items of a source as they are shown.
    /// </summary>
    public class DataSource
    {
        private readonly List<GroupResult> groups = new List<GroupResult>();

        private IEnumerable? source;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSource"/> class.
        /// </summary>
        public DataSource()
        {
            this.SortDescriptions.CollectionChanged += (sender, e) => this.RefreshFilter();
            this.GroupDescriptions.CollectionChanged += (sender, e) => this.RefreshFilter();
        }

        /// <summary>
        /// Gets the properties the items are sorted by, first key first.
        /// </summary>
        public ObservableCollection<SortDescription> SortDescriptions { get; } = new ObservableCollection<SortDescription>();

        /// <summary>
        /// Gets how the items are grouped; the first description groups them.
        /// </summary>
        public ObservableCollection<GroupDescription> GroupDescriptions { get; } = new ObservableCollection<GroupDescription>();

        /// <summary>
        /// Gets or sets the test an item must pass to be shown; it applies on <see cref="RefreshFilter"/>.
        /// </summary>
        public Predicate<object>? Filter { get; set; }

        private bool IsShaped => this.Filter != null || this.SortDescriptions.Count > 0 || this.GroupDescriptions.Count > 0;

        /// <summary>
        /// Gets the items shown, in display order.
        /// </summary>
        public DisplayItems DisplayItems { get; } = new DisplayItems();

        /// <summary>
        /// Gets or sets the source of the items.
        /// </summary>
        public IEnumerable? Source
        {
            get => this.source;
            set
            {
                if (this.source is INotifyCollectionChanged oldSource)
                {
                    oldSource.CollectionChanged -= this.OnSourceCollectionChanged;
                }

                this.source = value;
                if (this.source is INotifyCollectionChanged newSource)
                {
                    newSource.CollectionChanged += this.OnSourceCollectionChanged;
                }

                this.RefreshFilter();
            }
        }

        /// <summary>
        /// Filters, sorts and groups the items again, keeping each group's expanded state by key.
        /// </summary>
        public void RefreshFilter()
        {
            if (!this.IsShaped)
            {
                this.groups.Clear();
                this.DisplayItems.ResetTo(this.source);
                return;
            }

            IEnumerable<object> items = (this.source ?? Array.Empty<object>()).Cast<object>();
            if (this.Filter != null)
            {
                items = items.Where(item => this.Filter(item));
            }

            IOrderedEnumerable<object>? sorted = null;
            foreach (var sort in this.SortDescriptions)
            {
                Func<object, object?> key = item => item.GetPropertyValue(sort.PropertyName);
                var descending = sort.Direction == ListSortDirection.Descending;
                sorted = sorted == null
                    ? (descending ? items.OrderByDescending(key, Comparer<object?>.Default) : items.OrderBy(key, Comparer<object?>.Default))
                    : (descending ? sorted.ThenByDescending(key, Comparer<object?>.Default) : sorted.ThenBy(key, Comparer<object?>.Default));
            }

            var shown = (sorted ?? items).ToList();
            var collapsed = this.groups.Where(group => !group.IsExpand).Select(group => group.Key).ToHashSet();
            this.groups.Clear();
            var display = new List<object>();
            if (this.GroupDescriptions.Count == 0)
            {
                display.AddRange(shown);
            }
            else
            {
                var description = this.GroupDescriptions[0];
                var descending = this.SortDescriptions.Any(sort => sort.PropertyName == description.PropertyName && sort.Direction == ListSortDirection.Descending);
                var keyed = shown.GroupBy(item => description.KeySelector != null ? description.KeySelector(item) : item.GetPropertyValue(description.PropertyName));
                foreach (var members in descending ? keyed.OrderByDescending(group => group.Key) : keyed.OrderBy(group => group.Key))
                {
                    var group = new GroupResult { Key = members.Key, IsExpand = !collapsed.Contains(members.Key) };
                    members.ToList().ForEach(group.Items.Add);
                    this.groups.Add(group);
                    display.Add(group);
                    display.AddRange(group.IsExpand ? group.Items : Enumerable.Empty<object>());
                }
            }

            this.DisplayItems.ResetTo(display);
        }

        private void OnSourceCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.IsShaped)
            {
                this.RefreshFilter();
            }
            else if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                var index = e.NewStartingIndex < 0 ? this.DisplayItems.Count : e.NewStartingIndex;
                foreach (var item in e.NewItems)
                {
                    this.DisplayItems.Insert(index++, item!);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    this.DisplayItems.Remove(item!);
                }
            }
            else
            {
                this.DisplayItems.ResetTo(this.source);
            }
        }
    }

    /// <summary>
    /// The items a data source shows.
    /// </summary>
    public class DisplayItems : ObservableCollection<object>
    {
        /// <summary>
        /// Replaces every item with the items of <paramref name="source"/>, as one reset.
        /// </summary>
        /// <param name="source">The new items, or null for none.</param>
        internal void ResetTo(IEnumerable? source)
        {
            this.Items.Clear();
            foreach (var item in source ?? Array.Empty<object>())
            {
                this.Items.Add(item!);
            }

            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
