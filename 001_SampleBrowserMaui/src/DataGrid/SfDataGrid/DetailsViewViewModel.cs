using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// An order of the master-details sample, with its lines.
    /// </summary>
    public class DetailsViewOrder
    {
        /// <summary>Gets or sets the order's number.</summary>
        public int OrderID { get; set; }

        /// <summary>Gets or sets the customer's code.</summary>
        public string CustomerID { get; set; }

        /// <summary>Gets or sets the day the order shipped.</summary>
        public DateTime ShippingDate { get; set; }

        /// <summary>Gets or sets the supplier's number.</summary>
        public int SupplierID { get; set; }

        /// <summary>Gets or sets the city the order ships to.</summary>
        public string ShipCity { get; set; }

        /// <summary>Gets or sets the country the order ships to.</summary>
        public string ShipCountry { get; set; }

        /// <summary>Gets or sets the freight charge.</summary>
        public double Freight { get; set; }

        /// <summary>Gets or sets the order's lines.</summary>
        public ObservableCollection<OrderLine> OrdersList { get; set; }
    }

    /// <summary>
    /// A line of an order: a product, its price and quantity.
    /// </summary>
    public class OrderLine
    {
        /// <summary>Gets or sets the number of the order it belongs to.</summary>
        public int OrderID { get; set; }

        /// <summary>Gets or sets the product's number.</summary>
        public int ProductID { get; set; }

        /// <summary>Gets or sets the price of one.</summary>
        public double UnitPrice { get; set; }

        /// <summary>Gets or sets how many were ordered.</summary>
        public int Quantity { get; set; }

        /// <summary>Gets or sets the discount.</summary>
        public double Discount { get; set; }

        /// <summary>Gets or sets the day it was ordered.</summary>
        public DateTime OrderDate { get; set; }
    }

    /// <summary>
    /// The orders that the master-details sample shows, each with two to four lines.
    /// </summary>
    public class DetailsViewViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DetailsViewViewModel"/> class with 20 orders.
        /// </summary>
        public DetailsViewViewModel()
        {
            this.OrderList = new ObservableCollection<DetailsViewOrder>(new OrderInfoRepository().GetOrderDetails(20).Select((order, index) => new DetailsViewOrder
            {
                OrderID = order.OrderID,
                CustomerID = order.CustomerID,
                ShippingDate = order.ShippingDate,
                SupplierID = 101 + (index % 6),
                ShipCity = order.ShipCity,
                ShipCountry = order.ShipCountry,
                Freight = order.Freight,
                OrdersList = new ObservableCollection<OrderLine>(Enumerable.Range(0, 2 + (index % 3)).Select(line => new OrderLine
                {
                    OrderID = order.OrderID,
                    ProductID = 11 + ((index * 7 + line * 5) % 60),
                    UnitPrice = 9.5 + ((index + line) * 4.25),
                    Quantity = 1 + ((index + line * 3) % 12),
                    Discount = line * 0.05,
                    OrderDate = order.ShippingDate.AddDays(-3),
                })),
            }));
        }

        /// <summary>Gets the orders.</summary>
        public ObservableCollection<DetailsViewOrder> OrderList { get; }
    }
}
