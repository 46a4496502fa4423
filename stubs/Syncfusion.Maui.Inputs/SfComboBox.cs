// Stand-in for Syncfusion.Maui.Inputs: the combo box. It keeps its items and its selected item
// and index, one following the other; an item selected by the host or a test raises
// SelectionChanged. In multiple selection, items added to or removed from the selected items
// raise it too. Text typed in it filters the items that the drop-down lists.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A drop-down list of items, one of them selected.
    /// </summary>
    public class SfComboBox : View
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfComboBox), null, propertyChanged: OnItemsSourceChanged);

        /// <summary>Identifies the <see cref="SelectedItem"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        /// <summary>Identifies the <see cref="SelectedIndex"/> bindable property.</summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfComboBox), -1, BindingMode.TwoWay, propertyChanged: OnSelectedIndexChanged);

        /// <summary>Identifies the <see cref="IsClearButtonVisible"/> bindable property.</summary>
        public static readonly BindableProperty IsClearButtonVisibleProperty =
            BindableProperty.Create(nameof(IsClearButtonVisible), typeof(bool), typeof(SfComboBox), true);

        /// <summary>Identifies the <see cref="MaxDropDownHeight"/> bindable property.</summary>
        public static readonly BindableProperty MaxDropDownHeightProperty =
            BindableProperty.Create(nameof(MaxDropDownHeight), typeof(double), typeof(SfComboBox), 400d);

        /// <summary>Identifies the <see cref="SelectionMode"/> bindable property.</summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(DropDownSelectionMode), typeof(SfComboBox), DropDownSelectionMode.Single);

        /// <summary>Identifies the <see cref="SelectedItems"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(SfComboBox), null, propertyChanged: OnSelectedItemsChanged, defaultValueCreator: bindable => CreateSelectedItems((SfComboBox)bindable));

        /// <summary>Identifies the <see cref="IsEditable"/> bindable property.</summary>
        public static readonly BindableProperty IsEditableProperty =
            BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(SfComboBox), false);

        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfComboBox), string.Empty, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="Placeholder"/> bindable property.</summary>
        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(SfComboBox), string.Empty);

        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfComboBox), null);

        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfComboBox), 14d);

        /// <summary>Identifies the <see cref="FontFamily"/> bindable property.</summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfComboBox), null);

        private bool syncing;

        /// <summary>
        /// Occurs when another item is selected.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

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

        /// <summary>Gets or sets a value indicating whether the clear button shows.</summary>
        public bool IsClearButtonVisible
        {
            get => (bool)this.GetValue(IsClearButtonVisibleProperty);
            set => this.SetValue(IsClearButtonVisibleProperty, value);
        }

        /// <summary>Gets or sets the drop-down's largest height.</summary>
        public double MaxDropDownHeight
        {
            get => (double)this.GetValue(MaxDropDownHeightProperty);
            set => this.SetValue(MaxDropDownHeightProperty, value);
        }

        /// <summary>Gets or sets whether one item or several can be selected.</summary>
        public DropDownSelectionMode SelectionMode
        {
            get => (DropDownSelectionMode)this.GetValue(SelectionModeProperty);
            set => this.SetValue(SelectionModeProperty, value);
        }

        /// <summary>Gets or sets the items selected in multiple selection.</summary>
        public ObservableCollection<object> SelectedItems
        {
            get => (ObservableCollection<object>)this.GetValue(SelectedItemsProperty);
            set => this.SetValue(SelectedItemsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether text can be typed in the box.</summary>
        public bool IsEditable
        {
            get => (bool)this.GetValue(IsEditableProperty);
            set => this.SetValue(IsEditableProperty, value);
        }

        /// <summary>Gets or sets the text typed in the box.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets the text shown while nothing is typed or selected.</summary>
        public string Placeholder
        {
            get => (string)this.GetValue(PlaceholderProperty);
            set => this.SetValue(PlaceholderProperty, value);
        }

        /// <summary>Gets or sets the text colour.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        /// <summary>Gets or sets the font size.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }

        /// <summary>Gets or sets the font family.</summary>
        public string FontFamily
        {
            get => (string)this.GetValue(FontFamilyProperty);
            set => this.SetValue(FontFamilyProperty, value);
        }

        /// <summary>
        /// Gets the items that the drop-down lists: those whose text starts with the typed text,
        /// ignoring case, or all of them while an editable box has no text typed.
        /// </summary>
        public IReadOnlyList<object> FilteredItems =>
            this.IsEditable && !string.IsNullOrEmpty(this.Text)
                ? this.Items.Where(item => item.ToString()?.StartsWith(this.Text, StringComparison.CurrentCultureIgnoreCase) == true).ToList()
                : this.Items;

        private List<object> Items => this.ItemsSource?.Cast<object>().ToList() ?? new List<object>();

        private static ObservableCollection<object> CreateSelectedItems(SfComboBox comboBox)
        {
            var items = new ObservableCollection<object>();
            items.CollectionChanged += comboBox.OnSelectedItemsCollectionChanged;
            return items;
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // An index set before the items came selects its item now.
            var comboBox = (SfComboBox)bindable;
            var items = comboBox.Items;
            comboBox.syncing = true;
            comboBox.SelectedItem = comboBox.SelectedIndex >= 0 && comboBox.SelectedIndex < items.Count ? items[comboBox.SelectedIndex] : comboBox.SelectedItem;
            comboBox.syncing = false;
        }

        private static void OnSelectedItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var comboBox = (SfComboBox)bindable;
            if (oldValue is ObservableCollection<object> oldItems)
            {
                oldItems.CollectionChanged -= comboBox.OnSelectedItemsCollectionChanged;
            }

            if (newValue is ObservableCollection<object> newItems)
            {
                newItems.CollectionChanged += comboBox.OnSelectedItemsCollectionChanged;
            }
        }

        private void OnSelectedItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(e.OldItems?.Cast<object>().FirstOrDefault(), e.NewItems?.Cast<object>().FirstOrDefault()));
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var comboBox = (SfComboBox)bindable;
            if (comboBox.syncing)
            {
                return;
            }

            comboBox.syncing = true;
            comboBox.SelectedIndex = newValue == null ? -1 : comboBox.Items.IndexOf(newValue);
            comboBox.syncing = false;
            comboBox.SelectionChanged?.Invoke(comboBox, new SelectionChangedEventArgs(oldValue, newValue));
        }

        private static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var comboBox = (SfComboBox)bindable;
            if (comboBox.syncing)
            {
                return;
            }

            var items = comboBox.Items;
            object? ItemAt(int index) => index >= 0 && index < items.Count ? items[index] : null;
            comboBox.syncing = true;
            comboBox.SelectedItem = ItemAt((int)newValue);
            comboBox.syncing = false;
            comboBox.SelectionChanged?.Invoke(comboBox, new SelectionChangedEventArgs(ItemAt((int)oldValue), ItemAt((int)newValue)));
        }
    }
}
