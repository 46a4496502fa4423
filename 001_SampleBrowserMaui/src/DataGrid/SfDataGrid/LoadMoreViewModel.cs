using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    /// <summary>
    /// The orders of the load-more sample: the first 20 at the start, 20 more at each load, up to
    /// 100.
    /// </summary>
    public class LoadMoreViewModel
    {
        private const int PageSize = 20;

        private readonly List<OrderInfo> allOrders = new OrderInfoRepository().GetOrderDetails(100);

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadMoreViewModel"/> class.
        /// </summary>
        public LoadMoreViewModel()
        {
            this.LoadMoreItems();
        }

        /// <summary>Gets the orders loaded so far.</summary>
        public ObservableCollection<OrderInfo> OrdersInfo { get; } = new();

        /// <summary>Gets a value indicating whether orders are left to load.</summary>
        public bool CanLoadMore => this.OrdersInfo.Count < this.allOrders.Count;

        /// <summary>
        /// Adds the next orders to the loaded ones.
        /// </summary>
        public void LoadMoreItems()
        {
            foreach (var order in this.allOrders.Skip(this.OrdersInfo.Count).Take(PageSize).ToList())
            {
                this.OrdersInfo.Add(order);
            }
        }
    }
}
