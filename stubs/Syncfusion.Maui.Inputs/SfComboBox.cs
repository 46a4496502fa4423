// Stand-in for Syncfusion.Maui.Inputs: the combo box. It keeps its items and its selected item
// and index, one following the other; an item selected by the host or a test raises
// SelectionChanged.
using System.Collections;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A drop-down list of items, one of them selected.
    /// </summary>
    public class SfComboBox : View
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfComboBox), null);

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

        private List<object> Items => this.ItemsSource?.Cast<object>().ToList() ?? new List<object>();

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
