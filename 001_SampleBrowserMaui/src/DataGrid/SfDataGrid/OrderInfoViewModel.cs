using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// The orders that the sorting, filtering, grouping, selection, summary, stacked header and
    /// styling samples show, and the rows selected in the selection sample.
    /// </summary>
    public class OrderInfoViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderInfoViewModel"/> class with 50 orders.
        /// </summary>
        public OrderInfoViewModel()
        {
            this.OrdersInfo = new ObservableCollection<OrderInfo>(new OrderInfoRepository().GetOrderDetails(50));
        }

        /// <summary>Gets the orders.</summary>
        public ObservableCollection<OrderInfo> OrdersInfo { get; }

        /// <summary>Gets the orders selected in the grid.</summary>
        public ObservableCollection<object> DataGridSelectedItems { get; } = new();
    }

    /// <summary>
    /// The orders that the paging sample splits into pages.
    /// </summary>
    public class DataPagerViewModel
    {
        /// <summary>Gets the orders: 100 of them.</summary>
        public ObservableCollection<OrderInfo> OrdersInfo { get; } = new(new OrderInfoRepository().GetOrderDetails(100));
    }
}
