// Stand-in for Syncfusion.Maui.Inputs: a combo box that keeps its items and the index of the selected
// one, and tells when a user (the host or a test) selects another.
using System.Collections;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A combo box: a list of items of which one is selected.
    /// </summary>
    public class SfComboBox : View
    {
        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfComboBox), null);

        /// <summary>
        /// Identifies the <see cref="SelectedIndex"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfComboBox), -1, BindingMode.TwoWay, propertyChanged: OnSelectedIndexChanged);

        /// <summary>
        /// Identifies the <see cref="IsClearButtonVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsClearButtonVisibleProperty =
            BindableProperty.Create(nameof(IsClearButtonVisible), typeof(bool), typeof(SfComboBox), true);

        /// <summary>
        /// Occurs when another item is selected.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        public IEnumerable? ItemsSource
        {
            get => (IEnumerable?)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets the index of the selected item; -1 when none is selected.
        /// </summary>
        public int SelectedIndex
        {
            get => (int)this.GetValue(SelectedIndexProperty);
            set => this.SetValue(SelectedIndexProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a button clears the selection.
        /// </summary>
        public bool IsClearButtonVisible
        {
            get => (bool)this.GetValue(IsClearButtonVisibleProperty);
            set => this.SetValue(IsClearButtonVisibleProperty, value);
        }

        private static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var comboBox = (SfComboBox)bindable;
            var items = comboBox.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            object? ItemAt(int index) => index >= 0 && index < items.Count ? items[index] : null;
            comboBox.SelectionChanged?.Invoke(comboBox, new SelectionChangedEventArgs(ItemAt((int)oldValue), ItemAt((int)newValue)));
        }
    }
}
