// Stand-in for Syncfusion.Maui.Inputs: the list part of the drop-down controls. It keeps its items
// and its selected item and index, one following the other; selecting an item (a value set by
// code, or by a test as a user would pick it) shows the item's text in the entry and raises
// SelectionChanged. In multiple selection, items added to or removed from the selected items
// raise it too. Nothing is drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Syncfusion.Maui.Inputs.DropDownControls
{
    /// <summary>
    /// A drop-down entry with a list of items to select from.
    /// </summary>
    public class DropDownListBase : SfDropdownEntry
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(DropDownListBase), null, propertyChanged: OnItemsSourceChanged);

        /// <summary>Identifies the <see cref="SelectedItem"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(DropDownListBase), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        /// <summary>Identifies the <see cref="SelectedIndex"/> bindable property.</summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(DropDownListBase), -1, BindingMode.TwoWay, propertyChanged: OnSelectedIndexChanged);

        /// <summary>Identifies the <see cref="MaxDropDownHeight"/> bindable property.</summary>
        public static readonly BindableProperty MaxDropDownHeightProperty =
            BindableProperty.Create(nameof(MaxDropDownHeight), typeof(double), typeof(DropDownListBase), 400d);

        /// <summary>Identifies the <see cref="SelectedItems"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(IList), typeof(DropDownListBase), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemsChanged, defaultValueCreator: bindable => CreateSelectedItems((DropDownListBase)bindable));

        /// <summary>Identifies the <see cref="SelectionMode"/> bindable property.</summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(DropDownSelectionMode), typeof(DropDownListBase), DropDownSelectionMode.Single);

        /// <summary>Identifies the <see cref="DisplayMemberPath"/> bindable property.</summary>
        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(DropDownListBase), string.Empty);

        /// <summary>Identifies the <see cref="TextMemberPath"/> bindable property.</summary>
        public static readonly BindableProperty TextMemberPathProperty =
            BindableProperty.Create(nameof(TextMemberPath), typeof(string), typeof(DropDownListBase), string.Empty);

        /// <summary>Identifies the <see cref="DropDownBackground"/> bindable property.</summary>
        public static readonly BindableProperty DropDownBackgroundProperty =
            BindableProperty.Create(nameof(DropDownBackground), typeof(Brush), typeof(DropDownListBase), null);

        /// <summary>Occurs when the selected item changes.</summary>
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        /// <summary>Occurs when the drop-down opens.</summary>
        public event EventHandler? DropdownOpened;

        /// <summary>Gets or sets the items.</summary>
        public IEnumerable? ItemsSource
        {
            get => (IEnumerable?)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Gets or sets the selected item.</summary>
        public object? SelectedItem
        {
            get => this.GetValue(SelectedItemProperty);
            set => this.SetValue(SelectedItemProperty, value);
        }

        /// <summary>Gets or sets the selected item's index; -1 when none is selected.</summary>
        public int SelectedIndex
        {
            get => (int)this.GetValue(SelectedIndexProperty);
            set => this.SetValue(SelectedIndexProperty, value);
        }

        /// <summary>Gets or sets the drop-down's largest height.</summary>
        public double MaxDropDownHeight
        {
            get => (double)this.GetValue(MaxDropDownHeightProperty);
            set => this.SetValue(MaxDropDownHeightProperty, value);
        }

        /// <summary>Gets or sets the selected items when several can be selected.</summary>
        public IList? SelectedItems
        {
            get => (IList?)this.GetValue(SelectedItemsProperty);
            set => this.SetValue(SelectedItemsProperty, value);
        }

        /// <summary>Gets or sets whether one or several items can be selected.</summary>
        public DropDownSelectionMode SelectionMode
        {
            get => (DropDownSelectionMode)this.GetValue(SelectionModeProperty);
            set => this.SetValue(SelectionModeProperty, value);
        }

        /// <summary>Gets or sets the path of the item's property shown in the list.</summary>
        public string DisplayMemberPath
        {
            get => (string)this.GetValue(DisplayMemberPathProperty);
            set => this.SetValue(DisplayMemberPathProperty, value);
        }

        /// <summary>Gets or sets the path of the item's property shown in the entry.</summary>
        public string TextMemberPath
        {
            get => (string)this.GetValue(TextMemberPathProperty);
            set => this.SetValue(TextMemberPathProperty, value);
        }

        /// <summary>Gets or sets the drop-down's background.</summary>
        public Brush? DropDownBackground
        {
            get => (Brush?)this.GetValue(DropDownBackgroundProperty);
            set => this.SetValue(DropDownBackgroundProperty, value);
        }

        /// <summary>Gets or sets the template of the list's items.</summary>
        public DataTemplate? ItemTemplate { get; set; }

        /// <summary>Gets or sets the drop-down's width.</summary>
        public double DropdownWidth { get; set; }

        /// <summary>Gets or sets the drop-down's border colour.</summary>
        public Color? DropDownStroke { get; set; }

        /// <summary>Gets or sets a value indicating whether the drop-down is open.</summary>
        public bool IsDropDownOpen
        {
            get => this.isDropDownOpen;
            set
            {
                var opened = value && !this.isDropDownOpen;
                this.isDropDownOpen = value;
                if (opened)
                {
                    this.DropdownOpened?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private bool isDropDownOpen;

        private bool syncing;

        private List<object> Items => this.ItemsSource?.Cast<object>().ToList() ?? new List<object>();

        private static ObservableCollection<object> CreateSelectedItems(DropDownListBase list)
        {
            var items = new ObservableCollection<object>();
            items.CollectionChanged += list.OnSelectedItemsCollectionChanged;
            return items;
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // An index set before the items came selects its item now.
            var list = (DropDownListBase)bindable;
            var items = list.Items;
            if (list.SelectedIndex >= 0 && list.SelectedIndex < items.Count)
            {
                list.syncing = true;
                list.SelectedItem = items[list.SelectedIndex];
                list.syncing = false;
            }
        }

        private static void OnSelectedItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (DropDownListBase)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= list.OnSelectedItemsCollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += list.OnSelectedItemsCollectionChanged;
            }
        }

        private void OnSelectedItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(e.OldItems?.Cast<object>().FirstOrDefault(), e.NewItems?.Cast<object>().FirstOrDefault()));
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (DropDownListBase)bindable;
            list.Text = newValue == null ? string.Empty : TextOf(newValue, list.TextMemberPath);
            if (list.syncing)
            {
                return;
            }

            list.syncing = true;
            list.SelectedIndex = newValue == null ? -1 : list.Items.IndexOf(newValue);
            list.syncing = false;
            list.SelectionChanged?.Invoke(list, new SelectionChangedEventArgs(oldValue, newValue));
        }

        private static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (DropDownListBase)bindable;
            if (list.syncing)
            {
                return;
            }

            var items = list.Items;
            object? ItemAt(int index) => index >= 0 && index < items.Count ? items[index] : null;
            list.syncing = true;
            list.SelectedItem = ItemAt((int)newValue);
            list.syncing = false;
            list.SelectionChanged?.Invoke(list, new SelectionChangedEventArgs(ItemAt((int)oldValue), ItemAt((int)newValue)));
        }

        private static string TextOf(object item, string path)
        {
            var value = string.IsNullOrEmpty(path) ? item : item.GetType().GetProperty(path)?.GetValue(item);
            return value?.ToString() ?? string.Empty;
        }
    }
}
