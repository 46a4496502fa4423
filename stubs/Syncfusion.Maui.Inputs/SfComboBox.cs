// Stand-in for Syncfusion.Maui.Inputs: a combo box that keeps its items and selected item, and tells when a user (the host or a test) selects another.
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
        /// Identifies the <see cref="SelectedItem"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        /// <summary>
        /// Identifies the <see cref="IsClearButtonVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsClearButtonVisibleProperty =
            BindableProperty.Create(nameof(IsClearButtonVisible), typeof(bool), typeof(SfComboBox), true);

        /// <summary>
        /// Identifies the <see cref="MaxDropDownHeight"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaxDropDownHeightProperty =
            BindableProperty.Create(nameof(MaxDropDownHeight), typeof(double), typeof(SfComboBox), 400d);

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
        /// Gets or sets the selected item.
        /// </summary>
        public object? SelectedItem
        {
            get => this.GetValue(SelectedItemProperty);
            set => this.SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a button clears the selection.
        /// </summary>
        public bool IsClearButtonVisible
        {
            get => (bool)this.GetValue(IsClearButtonVisibleProperty);
            set => this.SetValue(IsClearButtonVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets the highest the drop-down list grows.
        /// </summary>
        public double MaxDropDownHeight
        {
            get => (double)this.GetValue(MaxDropDownHeightProperty);
            set => this.SetValue(MaxDropDownHeightProperty, value);
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var comboBox = (SfComboBox)bindable;
            comboBox.SelectionChanged?.Invoke(comboBox, new SelectionChangedEventArgs(newValue == null ? new List<object>() : new List<object> { newValue }));
        }
    }

    /// <summary>
    /// The items a selection change added.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionChangedEventArgs"/> class.
        /// </summary>
        /// <param name="addedItems">The items newly selected.</param>
        public SelectionChangedEventArgs(IList<object> addedItems)
        {
            this.AddedItems = addedItems;
        }

        /// <summary>Gets the items newly selected.</summary>
        public IList<object> AddedItems { get; }
    }
}
