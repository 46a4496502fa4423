// Stand-in for Syncfusion.Maui.ListView: a list view shows one view for each display item of its
// data source, made from its item template (a selector picks one template per item), under a
// header made from its header template; with no items it shows its empty view. It follows the
// source's changes. A tap or long press that the host or a test delivers to an item's view raises
// ItemTapped or ItemLongPress with that item. Nothing is drawn and nothing scrolls.
using System.Collections;
using System.Collections.Specialized;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// How the height of an item is found.
    /// </summary>
    public enum AutoFitMode
    {
        /// <summary>Every item has the same height.</summary>
        None,

        /// <summary>Each item is as tall as its content, and follows it when it changes.</summary>
        DynamicHeight,
    }

    /// <summary>
    /// A tap on an item.
    /// </summary>
    public class ItemTappedEventArgs : EventArgs
    {
        /// <summary>Gets the item.</summary>
        public object? DataItem { get; internal set; }

        /// <summary>Gets where the tap was, in the item view's coordinates.</summary>
        public Point Position { get; internal set; }
    }

    /// <summary>
    /// A long press on an item.
    /// </summary>
    public class ItemLongPressEventArgs : EventArgs
    {
        /// <summary>Gets the item.</summary>
        public object? DataItem { get; internal set; }

        /// <summary>Gets where the press was, in the item view's coordinates.</summary>
        public Point Position { get; internal set; }
    }

    /// <summary>
    /// A list of items, one view each.
    /// </summary>
    public class SfListView : ContentView
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null, propertyChanged: (b, o, n) => ((SfListView)b).DataSource.Source = (IEnumerable?)n);

        /// <summary>Identifies the <see cref="ItemTemplate"/> bindable property.</summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnViewsChanged);

        /// <summary>Identifies the <see cref="HeaderTemplate"/> bindable property.</summary>
        public static readonly BindableProperty HeaderTemplateProperty =
            BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnViewsChanged);

        /// <summary>Identifies the <see cref="EmptyView"/> bindable property.</summary>
        public static readonly BindableProperty EmptyViewProperty =
            BindableProperty.Create(nameof(EmptyView), typeof(object), typeof(SfListView), null, propertyChanged: OnViewsChanged);

        /// <summary>Identifies the <see cref="EmptyViewTemplate"/> bindable property.</summary>
        public static readonly BindableProperty EmptyViewTemplateProperty =
            BindableProperty.Create(nameof(EmptyViewTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnViewsChanged);

        /// <summary>Identifies the <see cref="AutoFitMode"/> bindable property.</summary>
        public static readonly BindableProperty AutoFitModeProperty =
            BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);

        private readonly VerticalStackLayout items = new VerticalStackLayout();

        private readonly ContentView header = new ContentView();

        private readonly ContentView empty = new ContentView();

        /// <summary>
        /// Initializes a new instance of the <see cref="SfListView"/> class.
        /// </summary>
        public SfListView()
        {
            this.DataSource.DisplayItems.CollectionChanged += this.OnDisplayItemsChanged;
            this.Content = new VerticalStackLayout { this.header, this.items, this.empty };
            this.UpdateViews();
        }

        /// <summary>
        /// Occurs when an item is tapped.
        /// </summary>
        public event EventHandler<ItemTappedEventArgs>? ItemTapped;

        /// <summary>
        /// Occurs when an item is long pressed.
        /// </summary>
        public event EventHandler<ItemLongPressEventArgs>? ItemLongPress;

        /// <summary>Gets the data source whose display items are shown.</summary>
        public DataSource.DataSource DataSource { get; } = new DataSource.DataSource();

        /// <summary>Gets or sets the items.</summary>
        public IEnumerable? ItemsSource
        {
            get => (IEnumerable?)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Gets or sets the template of an item's view, or a selector of templates.</summary>
        public DataTemplate? ItemTemplate
        {
            get => (DataTemplate?)this.GetValue(ItemTemplateProperty);
            set => this.SetValue(ItemTemplateProperty, value);
        }

        /// <summary>Gets or sets the template of the header.</summary>
        public DataTemplate? HeaderTemplate
        {
            get => (DataTemplate?)this.GetValue(HeaderTemplateProperty);
            set => this.SetValue(HeaderTemplateProperty, value);
        }

        /// <summary>Gets or sets what is shown when there are no items: a view, or a value for the empty view template.</summary>
        public object? EmptyView
        {
            get => this.GetValue(EmptyViewProperty);
            set => this.SetValue(EmptyViewProperty, value);
        }

        /// <summary>Gets or sets the template that shows a non-view empty view.</summary>
        public DataTemplate? EmptyViewTemplate
        {
            get => (DataTemplate?)this.GetValue(EmptyViewTemplateProperty);
            set => this.SetValue(EmptyViewTemplateProperty, value);
        }

        /// <summary>Gets or sets how the height of an item is found.</summary>
        public AutoFitMode AutoFitMode
        {
            get => (AutoFitMode)this.GetValue(AutoFitModeProperty);
            set => this.SetValue(AutoFitModeProperty, value);
        }

        /// <summary>
        /// Makes the views of the items from <paramref name="startIndex"/> to <paramref name="endIndex"/> again.
        /// </summary>
        /// <param name="startIndex">The first item's index.</param>
        /// <param name="endIndex">The last item's index.</param>
        public void RefreshItem(int startIndex, int endIndex)
        {
            for (var index = Math.Max(0, startIndex); index <= endIndex && index < this.items.Count; index++)
            {
                this.items[index] = this.CreateItemView(this.DataSource.DisplayItems[index]);
            }
        }

        private static void OnViewsChanged(BindableObject bindable, object oldValue, object newValue) => ((SfListView)bindable).UpdateViews();

        private void OnDisplayItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            e.ApplyCollectionChanges(
                (item, index, canAdd) => this.items.Insert(index < 0 ? this.items.Count : index, this.CreateItemView(item)),
                (item, index) => this.items.RemoveAt(index),
                this.UpdateViews);
            this.UpdateEmptyView();
        }

        private void UpdateViews()
        {
            this.header.Content = this.HeaderTemplate?.CreateContent() as View;
            this.items.Clear();
            foreach (var item in this.DataSource.DisplayItems)
            {
                this.items.Add(this.CreateItemView(item));
            }

            this.UpdateEmptyView();
        }

        private void UpdateEmptyView()
        {
            var show = this.DataSource.DisplayItems.Count == 0;
            this.empty.Content = !show ? null : this.EmptyView as View ?? (this.EmptyView != null ? this.EmptyViewTemplate?.CreateContent() as View : null);
            if (this.empty.Content != null && this.EmptyView is not View)
            {
                this.empty.Content.BindingContext = this.EmptyView;
            }
        }

        private View CreateItemView(object item)
        {
            var template = this.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : this.ItemTemplate;
            var content = template?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
            view.BindingContext = item;
            view.AddGestureListener(new ItemGestures(this, item));
            return view;
        }

        private sealed class ItemGestures(SfListView listView, object item) : ITapGestureListener, ILongPressGestureListener
        {
            public void OnTap(TapEventArgs e) => listView.ItemTapped?.Invoke(listView, new ItemTappedEventArgs { DataItem = item, Position = e.TapPoint });

            public void OnLongPress(LongPressEventArgs e) => listView.ItemLongPress?.Invoke(listView, new ItemLongPressEventArgs { DataItem = item, Position = e.TouchPoint });
        }
    }
}
