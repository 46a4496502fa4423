// Stand-in for Syncfusion.Maui.Inputs: the combo box. It keeps its items and selected item; an item
// selected by the host or a test raises SelectionChanged.
using System.Collections;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// A drop-down list of items, one of them selected.
    /// </summary>
    public class SfComboBox : ContentView
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfComboBox), null);

        /// <summary>Identifies the <see cref="SelectedItem"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        /// <summary>
        /// Occurs when another item is selected.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        /// <summary>Gets or sets the items.</summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Gets or sets the selected item.</summary>
        public object SelectedItem
        {
            get => this.GetValue(SelectedItemProperty);
            set => this.SetValue(SelectedItemProperty, value);
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (SfComboBox)bindable;
            view.SelectionChanged?.Invoke(view, new SelectionChangedEventArgs(newValue == null ? new List<object>() : new List<object> { newValue }, oldValue == null ? new List<object>() : new List<object> { oldValue }));
        }
    }

    /// <summary>
    /// Tells which items a selection added and removed.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionChangedEventArgs"/> class.
        /// </summary>
        /// <param name="addedItems">The items selected.</param>
        /// <param name="removedItems">The items no longer selected.</param>
        public SelectionChangedEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            this.AddedItems = addedItems;
            this.RemovedItems = removedItems;
        }

        /// <summary>Gets the items selected.</summary>
        public IList<object> AddedItems { get; }

        /// <summary>Gets the items no longer selected.</summary>
        public IList<object> RemovedItems { get; }
    }
}
