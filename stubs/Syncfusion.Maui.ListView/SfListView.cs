// Stand-in for Syncfusion.Maui.ListView: a list view shows one view for each display item of its
// data source, made from its item template (a selector picks one template per item; a group gets
// its group header template), under a header made from its header template; with no items it
// shows its empty view. It follows the source's changes. A tap or long press that the host or a
// test delivers to an item's view raises ItemTapped or ItemLongPress with that item, selects it as
// the selection mode says (raising SelectionChanged) or collapses and expands a tapped group. A
// touch delivered to an item's view drags it after a long press, or swipes it when moved sideways
// past the swipe threshold, showing its start or end swipe template. The load-more command runs
// when the load-more button is tapped, or when the list is scrolled to its last item.
// Nothing is drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.DataSource.Extensions;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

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

        /// <summary>Each item is as tall as its content when it is made.</summary>
        Height,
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

        /// <summary>Identifies the <see cref="GroupHeaderTemplate"/> bindable property.</summary>
        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnViewsChanged);

        /// <summary>Identifies the <see cref="SelectedItems"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(SfListView), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemsChanged, defaultValueCreator: b => new ObservableCollection<object>());

        /// <summary>Identifies the <see cref="LoadMoreCommand"/> bindable property.</summary>
        public static readonly BindableProperty LoadMoreCommandProperty =
            BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(SfListView), null);

        /// <summary>Identifies the <see cref="LoadMoreCommandParameter"/> bindable property.</summary>
        public static readonly BindableProperty LoadMoreCommandParameterProperty =
            BindableProperty.Create(nameof(LoadMoreCommandParameter), typeof(object), typeof(SfListView), null);

        private readonly VerticalStackLayout items = new VerticalStackLayout();

        private readonly ContentView header = new ContentView();

        private readonly ContentView empty = new ContentView();

        private readonly Button loadMoreButton = new Button { Text = "Load More" };

        private LoadMoreOption loadMoreOption;

        private ListViewItem? swipedItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfListView"/> class.
        /// </summary>
        public SfListView()
        {
            this.DataSource.DisplayItems.CollectionChanged += this.OnDisplayItemsChanged;
            this.Content = new VerticalStackLayout { this.header, this.items, this.empty };
            this.loadMoreButton.Clicked += (sender, e) => this.LoadMore();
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

        /// <summary>
        /// Occurs when items are selected or deselected.
        /// </summary>
        public event EventHandler<ItemSelectionChangedEventArgs>? SelectionChanged;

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

        /// <summary>Gets or sets the template of a group's header.</summary>
        public DataTemplate? GroupHeaderTemplate
        {
            get => (DataTemplate?)this.GetValue(GroupHeaderTemplateProperty);
            set => this.SetValue(GroupHeaderTemplateProperty, value);
        }

        /// <summary>Gets or sets the selected items.</summary>
        public ObservableCollection<object> SelectedItems
        {
            get => (ObservableCollection<object>)this.GetValue(SelectedItemsProperty);
            set => this.SetValue(SelectedItemsProperty, value);
        }

        /// <summary>Gets or sets the command that loads more items.</summary>
        public ICommand? LoadMoreCommand
        {
            get => (ICommand?)this.GetValue(LoadMoreCommandProperty);
            set => this.SetValue(LoadMoreCommandProperty, value);
        }

        /// <summary>Gets or sets the parameter of the load-more command.</summary>
        public object? LoadMoreCommandParameter
        {
            get => this.GetValue(LoadMoreCommandParameterProperty);
            set => this.SetValue(LoadMoreCommandParameterProperty, value);
        }

        /// <summary>Gets or sets how many items can be selected.</summary>
        public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;

        /// <summary>Gets or sets the gesture that selects an item.</summary>
        public TouchGesture SelectionGesture { get; set; }

        /// <summary>Gets or sets the height of an item, and the distance a drag moves an item by one place.</summary>
        public double ItemSize { get; set; } = 48;

        /// <summary>Gets or sets the height of a group's header.</summary>
        public double GroupHeaderSize { get; set; } = 48;

        /// <summary>Gets or sets when the scroll bar shows.</summary>
        public ScrollBarVisibility ScrollBarVisibility { get; set; }

        /// <summary>Gets or sets a value indicating whether the header stays in view.</summary>
        public bool IsStickyHeader { get; set; }

        /// <summary>Gets or sets a value indicating whether the current group's header stays in view.</summary>
        public bool IsStickyGroupHeader { get; set; }

        /// <summary>Gets or sets a value indicating whether a tap on a group's header collapses or expands it.</summary>
        public bool AllowGroupExpandCollapse { get; set; }

        /// <summary>Gets or sets how the items are laid out.</summary>
        public ItemsLayout ItemsLayout { get; set; } = new LinearLayout();

        /// <summary>Gets or sets how an item's drag starts.</summary>
        public DragStartMode DragStartMode { get; set; }

        /// <summary>Gets or sets the template of the view shown under the finger while an item is dragged.</summary>
        public DataTemplate? DragItemTemplate { get; set; }

        /// <summary>Gets or sets a value indicating whether items can be swiped.</summary>
        public bool AllowSwiping { get; set; }

        /// <summary>Gets or sets how far a swiped item opens.</summary>
        public double SwipeOffset { get; set; } = 200;

        /// <summary>Gets or sets how far an item must be moved sideways to be swiped.</summary>
        public double SwipeThreshold { get; set; } = 100;

        /// <summary>Gets or sets the template of the view shown when an item is swiped towards its end.</summary>
        public DataTemplate? StartSwipeTemplate { get; set; }

        /// <summary>Gets or sets the template of the view shown when an item is swiped towards its start.</summary>
        public DataTemplate? EndSwipeTemplate { get; set; }

        /// <summary>Gets or sets where the load-more button shows.</summary>
        public LoadMorePosition LoadMorePosition { get; set; } = LoadMorePosition.Bottom;

        /// <summary>Gets or sets when more items are asked for; <see cref="LoadMoreOption.Manual"/> shows the load-more button.</summary>
        public LoadMoreOption LoadMoreOption
        {
            get => this.loadMoreOption;
            set
            {
                this.loadMoreOption = value;
                var stack = (VerticalStackLayout)this.Content;
                stack.Remove(this.loadMoreButton);
                if (value == LoadMoreOption.Manual)
                {
                    stack.Insert(this.LoadMorePosition == LoadMorePosition.Top ? 1 : stack.Count, this.loadMoreButton);
                }
            }
        }

        /// <summary>
        /// Closes the swiped item.
        /// </summary>
        public void ResetSwipeItem()
        {
            if (this.swipedItem != null)
            {
                this.swipedItem.RemoveAt(0);
                ((View)this.swipedItem[0]).TranslationX = 0;
                this.swipedItem = null;
            }
        }

        /// <summary>
        /// Scrolls to a display item; reaching the last one asks for more items when the load-more option is automatic.
        /// </summary>
        /// <param name="rowIndex">The display item's index.</param>
        public void ScrollToRowIndex(int rowIndex)
        {
            if (rowIndex >= this.DataSource.DisplayItems.Count - 1 && this.LoadMoreOption is LoadMoreOption.Auto or LoadMoreOption.AutoOnScroll)
            {
                this.LoadMore();
            }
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

        /// <summary>
        /// Moves a dragged item by as many places as item heights it was moved.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="distance">How far it was moved down, or up when negative.</param>
        internal void Drop(object item, double distance)
        {
            var items = this.DataSource.DisplayItems;
            var index = items.IndexOf(item);
            if (index >= 0)
            {
                items.Move(index, Math.Clamp(index + (int)Math.Round(distance / this.ItemSize), 0, items.Count - 1));
            }
        }

        private static void OnViewsChanged(BindableObject bindable, object oldValue, object newValue) => ((SfListView)bindable).UpdateViews();

        private static void OnSelectedItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue == null)
            {
                ((SfListView)bindable).SelectedItems = new ObservableCollection<object>();
            }
        }

        private void LoadMore()
        {
            if (this.LoadMoreCommand?.CanExecute(this.LoadMoreCommandParameter) == true)
            {
                this.LoadMoreCommand.Execute(this.LoadMoreCommandParameter);
            }
        }

        private void OnItemTapped(object item, Point position, TouchGesture gesture)
        {
            if (item is GroupResult group && this.AllowGroupExpandCollapse && gesture == TouchGesture.Tap)
            {
                group.IsExpand = !group.IsExpand;
                this.DataSource.RefreshFilter();
            }
            else if (item is not GroupResult && gesture == this.SelectionGesture && this.SelectionMode != SelectionMode.None)
            {
                var added = new List<object>();
                var removed = new List<object>();
                if (this.SelectedItems.Contains(item))
                {
                    if (this.SelectionMode is SelectionMode.SingleDeselect or SelectionMode.Multiple)
                    {
                        removed.Add(item);
                    }
                }
                else
                {
                    removed.AddRange(this.SelectionMode == SelectionMode.Multiple ? Enumerable.Empty<object>() : this.SelectedItems);
                    added.Add(item);
                }

                removed.ForEach(old => this.SelectedItems.Remove(old));
                added.ForEach(this.SelectedItems.Add);
                if (added.Count + removed.Count > 0)
                {
                    this.SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs { AddedItems = added, RemovedItems = removed });
                }
            }
        }

        private void Swipe(ListViewItem itemView, object item, double distance)
        {
            this.ResetSwipeItem();
            var template = distance > 0 ? this.StartSwipeTemplate : this.EndSwipeTemplate;
            if (template?.CreateContent() is View swipeView)
            {
                swipeView.BindingContext = item;
                swipeView.WidthRequest = this.SwipeOffset;
                swipeView.HorizontalOptions = distance > 0 ? LayoutOptions.Start : LayoutOptions.End;
                ((View)itemView[0]).TranslationX = distance > 0 ? this.SwipeOffset : -this.SwipeOffset;
                itemView.Insert(0, swipeView);
                this.swipedItem = itemView;
            }
        }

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
            var itemTemplate = this.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : this.ItemTemplate;
            var content = (item is GroupResult ? this.GroupHeaderTemplate : itemTemplate)?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
            view.BindingContext = item;
            var itemView = new ListViewItem { view };
            var gestures = new ItemGestures(this, itemView, item);
            view.AddGestureListener(gestures);
            view.AddTouchListener(gestures);
            return itemView;
        }

        private sealed class ItemGestures(SfListView listView, ListViewItem itemView, object item) : ITapGestureListener, ILongPressGestureListener, ITouchListener
        {
            private Point start;

            private bool dragging;

            public void OnTap(TapEventArgs e)
            {
                listView.ItemTapped?.Invoke(listView, new ItemTappedEventArgs { DataItem = item, Position = e.TapPoint });
                listView.OnItemTapped(item, e.TapPoint, TouchGesture.Tap);
            }

            public void OnLongPress(LongPressEventArgs e)
            {
                listView.ItemLongPress?.Invoke(listView, new ItemLongPressEventArgs { DataItem = item, Position = e.TouchPoint });
                this.dragging = listView.DragStartMode.HasFlag(DragStartMode.OnHold);
                listView.OnItemTapped(item, e.TouchPoint, TouchGesture.LongPress);
            }

            public void OnTouch(PointerEventArgs e)
            {
                if (e.Action == PointerActions.Pressed)
                {
                    this.start = e.TouchPoint;
                    this.dragging = false;
                }
                else if (e.Action == PointerActions.Released && this.dragging)
                {
                    this.dragging = false;
                    listView.Drop(item, e.TouchPoint.Y - this.start.Y);
                }
                else if (e.Action == PointerActions.Released && listView.AllowSwiping && Math.Abs(e.TouchPoint.X - this.start.X) >= listView.SwipeThreshold)
                {
                    listView.Swipe(itemView, item, e.TouchPoint.X - this.start.X);
                }
            }
        }
    }
}
