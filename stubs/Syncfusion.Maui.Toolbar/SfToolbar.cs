// Stand-in for Syncfusion.Maui.Toolbar: a toolbar. It shows its items' views in a row and keeps its
// look as set; a tap that the host or a test delivers to an enabled item's view raises Tapped with
// that item. Nothing is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// A row of items that are tapped.
    /// </summary>
    public class SfToolbar : ContentView
    {
        private readonly HorizontalStackLayout row = new HorizontalStackLayout();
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

        /// <summary>Gets or sets the space between items.</summary>
        public double ItemSpacing
        {
            get => this.row.Spacing;
            set => this.row.Spacing = value;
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
            foreach (var item in this.items.OfType<SfToolbarItem>().Where(item => item.View != null))
            {
                if (item.View!.Parent is Layout layout)
                {
                    layout.Remove(item.View);
                }

                item.View.AddGestureListener(new ItemTapListener(this, item));
                this.row.Add(item.View);
            }
        }

        // Equal for the same toolbar and item, so a view that is shown again keeps one listener.
        private sealed record ItemTapListener(SfToolbar Toolbar, SfToolbarItem Item) : ITapGestureListener
        {
            public void OnTap(TapEventArgs e)
            {
                if (this.Toolbar.IsEnabled && this.Item.IsEnabled && this.Toolbar.items.Contains(this.Item))
                {
                    this.Toolbar.Tapped?.Invoke(this.Toolbar, new ToolbarTappedEventArgs(this.Item));
                }
            }
        }
    }
}
