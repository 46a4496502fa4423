// Stand-in for the device platform's collection view renderer: as a platform does, it makes each
// item's view from the item template (or template selector), with the item as its binding context
// (or a label showing the item where there is no template), and for a grouped view each group's
// header view before the group's items. The views are shown under the collection view and made
// again whenever its source, a group of it or its templates change. A list view makes its cells
// itself: the platform asks it for each of them, again whenever they change.
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// The platform side of one collection view.
    /// </summary>
    public sealed class HostItemsView
    {
        private static readonly ConditionalWeakTable<StructuredItemsView, HostItemsView> Views = new();

        private readonly StructuredItemsView itemsView;
        private readonly List<INotifyCollectionChanged> followed = new();
        private readonly List<Element> shown = new();

        private HostItemsView(StructuredItemsView itemsView)
        {
            this.itemsView = itemsView;
            itemsView.PropertyChanged += this.OnPropertyChanged;
            this.Realize();
        }

        /// <summary>
        /// Gives each collection view that is added to the app its platform side.
        /// </summary>
        /// <param name="sender">The app.</param>
        /// <param name="e">The element added.</param>
        internal static void OnDescendantAdded(object? sender, ElementEventArgs e)
        {
            if (e.Element is StructuredItemsView itemsView)
            {
                Views.GetValue(itemsView, view => new HostItemsView(view));
            }
            else if (e.Element is Microsoft.Maui.Controls.ListView listView)
            {
                var cells = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
                cells.CollectionChanged += (collection, change) => cells.ToList();
                cells.ToList();
            }
        }

        private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName is nameof(ItemsView.ItemsSource) or nameof(ItemsView.ItemTemplate) or nameof(GroupableItemsView.IsGrouped) or nameof(GroupableItemsView.GroupHeaderTemplate))
            {
                this.Realize();
            }
        }

        private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => this.Realize();

        // Makes the views of the source as it is now, in place of those made before.
        private void Realize()
        {
            this.followed.ForEach(collection => collection.CollectionChanged -= this.OnCollectionChanged);
            this.followed.Clear();
            this.shown.ForEach(view => this.itemsView.RemoveLogicalChild(view));
            this.shown.Clear();
            var grouped = this.itemsView is GroupableItemsView { IsGrouped: true } groupable ? groupable : null;
            this.Follow(this.itemsView.ItemsSource);
            foreach (var item in this.itemsView.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                if (grouped != null && item is IEnumerable group)
                {
                    this.Follow(group);
                    if (grouped.GroupHeaderTemplate != null)
                    {
                        this.Show(grouped.GroupHeaderTemplate, item);
                    }

                    foreach (var member in group)
                    {
                        this.Show(this.itemsView.ItemTemplate, member);
                    }
                }
                else
                {
                    this.Show(this.itemsView.ItemTemplate, item);
                }
            }
        }

        private void Follow(object? source)
        {
            if (source is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged += this.OnCollectionChanged;
                this.followed.Add(collection);
            }
        }

        private void Show(DataTemplate? template, object item)
        {
            var chosen = template is DataTemplateSelector selector ? selector.SelectTemplate(item, this.itemsView) : template;
            var view = chosen?.CreateContent() as Element ?? new Label { Text = item.ToString() };
            view.BindingContext = item;
            this.itemsView.AddLogicalChild(view);
            this.shown.Add(view);
        }
    }
}
