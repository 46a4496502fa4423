namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// An order, as the data grid samples show it.
    /// </summary>
    public class OrderInfo
    {
        /// <summary>Gets or sets the order's number.</summary>
        public int OrderID { get; set; }

        /// <summary>Gets or sets the number of the employee who took the order.</summary>
        public int EmployeeID { get; set; }

        /// <summary>Gets or sets the customer's code.</summary>
        public string CustomerID { get; set; }

        /// <summary>Gets or sets the customer's first name.</summary>
        public string FirstName { get; set; }

        /// <summary>Gets or sets the city the order ships to.</summary>
        public string ShipCity { get; set; }

        /// <summary>Gets or sets the country the order ships to.</summary>
        public string ShipCountry { get; set; }

        /// <summary>Gets or sets the freight charge.</summary>
        public double Freight { get; set; }

        /// <summary>Gets or sets the order's price.</summary>
        public double Price { get; set; }

        /// <summary>Gets or sets the day the order shipped.</summary>
        public DateTime ShippingDate { get; set; }
    }

    /// <summary>
    /// Makes the orders that the data grid samples show.
    /// </summary>
    public class OrderInfoRepository
    {
        private static readonly string[] CustomerIDs = { "ALFKI", "FRANS", "MEREP", "FOLKO", "SIMOB", "WARTH", "VAFFE", "FURIB", "SEVES", "LINOD", "RISCU", "PICCO", "BLONP", "WELLI" };

        private static readonly string[] FirstNames = { "Kyle", "Gina", "Irene", "Katie", "Michael", "Oscar", "Ralph", "Torrey", "William", "Bill" };

        private static readonly (string Country, string City)[] Destinations =
        {
            ("Germany", "Berlin"), ("Mexico", "México D.F."), ("UK", "London"), ("Sweden", "Luleå"), ("Germany", "Mannheim"),
            ("France", "Strasbourg"), ("Spain", "Madrid"), ("France", "Marseille"), ("Canada", "Tsawassen"), ("Brazil", "São Paulo"),
            ("UK", "Cowes"), ("Brazil", "Resende"), ("Canada", "Montréal"),
        };

        /// <summary>
        /// Makes a number of orders, numbered from 1001 on, shipped three days apart.
        /// </summary>
        /// <param name="count">How many orders.</param>
        /// <returns>The orders.</returns>
        public List<OrderInfo> GetOrderDetails(int count)
        {
            var orders = new List<OrderInfo>();
            for (var index = 0; index < count; index++)
            {
                var destination = Destinations[(index * 7) % Destinations.Length];
                orders.Add(new OrderInfo
                {
                    OrderID = 1001 + index,
                    EmployeeID = 1700 + ((index * 11) % 29),
                    CustomerID = CustomerIDs[(index * 5) % CustomerIDs.Length],
                    FirstName = FirstNames[(index * 3) % FirstNames.Length],
                    ShipCountry = destination.Country,
                    ShipCity = destination.City,
                    Freight = Math.Round(12.5 + ((index * 37) % 480) + ((index % 4) * 0.25), 2),
                    Price = 150 + ((index * 53) % 1900),
                    ShippingDate = new DateTime(2024, 1, 1).AddDays(index * 3),
                });
            }

            return orders;
        }
    }
}
