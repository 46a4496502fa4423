// Stand-in for Syncfusion.Maui.Toolbar: a toolbar. It shows its items in a row (an item's own view,
// or a label of its text) and keeps its look as set; a tap that the host or a test delivers to an
// enabled item's view raises Tapped with that item and selects it as the selection mode says.
// Nothing is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// A row of items that are tapped and selected.
    /// </summary>
    public class SfToolbar : ContentView
    {
        /// <summary>Identifies the <see cref="SelectionMode"/> bindable property.</summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(ToolbarSelectionMode), typeof(SfToolbar), ToolbarSelectionMode.Single);

        private readonly StackLayout row = new StackLayout { Orientation = StackOrientation.Horizontal };
        private readonly List<SfToolbarItem> selectedItems = new List<SfToolbarItem>();
        private ObservableCollection<BaseToolbarItem> items = new ObservableCollection<BaseToolbarItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SfToolbar"/> class.
        /// </summary>
        public SfToolbar()
        {
            this.Content = this.row;
            this.items.CollectionChanged += this.OnItemsChanged;
        }

        /// <summary>Occurs when an item is tapped.</summary>
        public event EventHandler<ToolbarTappedEventArgs>? Tapped;

        /// <summary>Gets or sets the items, in order.</summary>
        public ObservableCollection<BaseToolbarItem> Items
        {
            get => this.items;
            set
            {
                this.items.CollectionChanged -= this.OnItemsChanged;
                this.items = value ?? new ObservableCollection<BaseToolbarItem>();
                this.items.CollectionChanged += this.OnItemsChanged;
                this.OnItemsChanged(this.items, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>Gets the selected items, in the order they were selected.</summary>
        public IReadOnlyList<SfToolbarItem> SelectedItems => this.selectedItems;

        /// <summary>Gets or sets the direction the items run in.</summary>
        public StackOrientation Orientation
        {
            get => this.row.Orientation;
            set => this.row.Orientation = value;
        }

        /// <summary>Gets or sets the space between items.</summary>
        public double ItemSpacing
        {
            get => this.row.Spacing;
            set => this.row.Spacing = value;
        }

        /// <summary>Gets or sets how taps select items.</summary>
        public ToolbarSelectionMode SelectionMode
        {
            get => (ToolbarSelectionMode)this.GetValue(SelectionModeProperty);
            set => this.SetValue(SelectionModeProperty, value);
        }

        /// <summary>Gets or sets how items that do not fit are shown.</summary>
        public ToolbarItemOverflowMode OverflowMode { get; set; }

        /// <summary>Gets or sets the background of the forward button.</summary>
        public Brush? ForwardButtonBackground { get; set; }

        /// <summary>Gets or sets the icon colour of the forward button.</summary>
        public Color? ForwardButtonIconColor { get; set; }

        /// <summary>Gets or sets the background of the backward button.</summary>
        public Brush? BackwardButtonBackground { get; set; }

        /// <summary>Gets or sets the icon colour of the backward button.</summary>
        public Color? BackwardButtonIconColor { get; set; }

        private void OnItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            this.row.Clear();
            this.selectedItems.RemoveAll(item => !this.items.Contains(item));
            foreach (var item in this.items.OfType<SfToolbarItem>())
            {
                var view = item.View ?? new Label { Text = item.Text };
                if (view.Parent is Layout layout)
                {
                    layout.Remove(view);
                }

                view.AddGestureListener(new ItemTapListener(this, item));
                this.row.Add(view);
            }
        }

        private void Select(SfToolbarItem item)
        {
            var selected = this.selectedItems.Contains(item);
            if (this.SelectionMode == ToolbarSelectionMode.Multiple || (selected && this.SelectionMode == ToolbarSelectionMode.SingleDeselect))
            {
                if (!this.selectedItems.Remove(item))
                {
                    this.selectedItems.Add(item);
                }
            }
            else if (!selected)
            {
                this.selectedItems.Clear();
                this.selectedItems.Add(item);
            }
        }

        // Equal for the same toolbar and item, so a view that is shown again keeps one listener.
        private sealed record ItemTapListener(SfToolbar Toolbar, SfToolbarItem Item) : ITapGestureListener
        {
            public void OnTap(TapEventArgs e)
            {
                if (this.Toolbar.IsEnabled && this.Item.IsEnabled && this.Toolbar.items.Contains(this.Item))
                {
                    this.Toolbar.Select(this.Item);
                    this.Toolbar.Tapped?.Invoke(this.Toolbar, new ToolbarTappedEventArgs(this.Item));
                }
            }
        }
    }
}
