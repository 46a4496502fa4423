using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataSource;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// A product in stock.
    /// </summary>
    public class ListViewInventoryInfo
    {
        /// <summary>Gets or sets the product's name.</summary>
        public string ProductName { get; set; } = string.Empty;

        /// <summary>Gets or sets the product's picture.</summary>
        public string? ProductImage { get; set; }

        /// <summary>Gets or sets how many are in stock.</summary>
        public int Quantity { get; set; }
    }

    /// <summary>
    /// The products of the sorting and filtering sample, and how they are sorted.
    /// </summary>
    public class SortingFilteringViewModel : NotificationObject
    {
        private ListSortDirection? sortingOptions;

        /// <summary>
        /// Initializes a new instance of the <see cref="SortingFilteringViewModel"/> class.
        /// </summary>
        public SortingFilteringViewModel()
        {
            (string Name, int Quantity)[] products = [("Mango", 32), ("Apple", 15), ("Orange", 48), ("Banana", 60), ("Grapes", 21), ("Pineapple", 9), ("Strawberry", 27), ("Cherry", 12), ("Watermelon", 6), ("Kiwi", 35), ("Papaya", 18), ("Guava", 24)];
            this.Items = new ObservableCollection<ListViewInventoryInfo>(products.Select(product => new ListViewInventoryInfo { ProductName = product.Name, Quantity = product.Quantity, ProductImage = product.Name.ToLowerInvariant() + ".png" }));
        }

        /// <summary>Gets the products.</summary>
        public ObservableCollection<ListViewInventoryInfo> Items { get; }

        /// <summary>Gets or sets the direction the products are sorted by name in, or null when they are not sorted.</summary>
        public ListSortDirection? SortingOptions
        {
            get => this.sortingOptions;
            set => this.SetProperty(ref this.sortingOptions, value);
        }
    }

    /// <summary>
    /// Filters the products by the name typed in the search box, and sorts them by name in turn
    /// ascending, descending and not at all when the sort icon is tapped.
    /// </summary>
    public class SfListViewSortingFilteringBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.ListView.SfListView? listView;

        private SfEntry? filterText;

        private TapGestureRecognizer sortTap = new TapGestureRecognizer();

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            this.listView = bindable.FindByName<Syncfusion.Maui.ListView.SfListView>("listView");
            this.filterText = bindable.FindByName<SfEntry>("filterText");
            this.filterText.TextChanged += this.OnFilterTextChanged;
            this.sortTap.Tapped += this.OnSortTapped;
            bindable.FindByName<Label>("sortImageParent").GestureRecognizers.Add(this.sortTap);
            base.OnAttachedTo(bindable);
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.filterText!.TextChanged -= this.OnFilterTextChanged;
            this.sortTap.Tapped -= this.OnSortTapped;
            base.OnDetachingFrom(bindable);
        }

        private void OnFilterTextChanged(object? sender, TextChangedEventArgs e)
        {
            this.listView!.DataSource.Filter = item => string.IsNullOrEmpty(e.NewTextValue) || ((ListViewInventoryInfo)item).ProductName.Contains(e.NewTextValue, StringComparison.OrdinalIgnoreCase);
            this.listView.DataSource.RefreshFilter();
        }

        private void OnSortTapped(object? sender, TappedEventArgs e)
        {
            var viewModel = (SortingFilteringViewModel)this.listView!.BindingContext;
            viewModel.SortingOptions = viewModel.SortingOptions switch
            {
                null => ListSortDirection.Ascending,
                ListSortDirection.Ascending => ListSortDirection.Descending,
                _ => null,
            };
            this.listView.DataSource.SortDescriptions.Clear();
            if (viewModel.SortingOptions is ListSortDirection direction)
            {
                this.listView.DataSource.SortDescriptions.Add(new SortDescription { PropertyName = nameof(ListViewInventoryInfo.ProductName), Direction = direction });
            }
        }
    }

    /// <summary>
    /// Shows the sort icon of the products' order: ascending, descending, or not sorted.
    /// </summary>
    public class ListViewBoolToSortImageConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value switch
            {
                ListSortDirection.Ascending => "\ue7a4",
                ListSortDirection.Descending => "\ue7a5",
                _ => "\ue7a3",
            };
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }
}
