// Stand-in for Syncfusion.Maui.DataSource: a data source shows the items of its source as its
// display items, and follows the source's changes: an added or removed item is added or removed
// there too, any other change rebuilds them at once.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Syncfusion.Maui.DataSource
{
    /// <summary>
    /// The items of a source as they are shown.
    /// </summary>
    public class DataSource
    {
        private IEnumerable? source;

        /// <summary>
        /// Gets the items shown, in the source's order.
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

                this.DisplayItems.ResetTo(this.source);
            }
        }

        private void OnSourceCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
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
