using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// A dealer's order, with the details that the template view sample shows below its row.
    /// </summary>
    public class DealerInfo
    {
        /// <summary>Gets or sets the order's number.</summary>
        public int OrderID { get; set; }

        /// <summary>Gets or sets the customer's code.</summary>
        public string CustomerID { get; set; }

        /// <summary>Gets or sets the dealer's name.</summary>
        public string DealerName { get; set; }

        /// <summary>Gets or sets the file name of the dealer's picture.</summary>
        public string DealerImage { get; set; }

        /// <summary>Gets or sets the product ordered.</summary>
        public string ElectonicProduct { get; set; }

        /// <summary>Gets or sets how many were ordered.</summary>
        public int Quantity { get; set; }

        /// <summary>Gets or sets the price of one.</summary>
        public double ProductPrice { get; set; }

        /// <summary>Gets or sets the discount.</summary>
        public double Discount { get; set; }

        /// <summary>Gets or sets the freight charge.</summary>
        public double Freight { get; set; }

        /// <summary>Gets or sets the city the order ships to.</summary>
        public string ShipCity { get; set; }

        /// <summary>Gets or sets the country the order ships to.</summary>
        public string ShipCountry { get; set; }

        /// <summary>Gets or sets the postal code the order ships to.</summary>
        public string ShipPortalCode { get; set; }

        /// <summary>Gets or sets the day the order shipped.</summary>
        public DateTime ShippedDate { get; set; }

        /// <summary>Gets or sets how many days late the order was delivered.</summary>
        public int DeliveryDelay { get; set; }
    }

    /// <summary>
    /// The dealers' orders that the template view sample shows.
    /// </summary>
    public class TemplateViewModel
    {
        private static readonly string[] Dealers = { "Adams", "Crowley", "Ellis", "Gable", "Irvine", "Keefe", "Mendoza", "Owens", "Rooney", "Waddell" };

        private static readonly string[] Products = { "Laptop", "Mobile", "Tablet", "Camera", "Headphones" };

        private static readonly (string Country, string City, string PostalCode)[] Destinations =
        {
            ("Germany", "Berlin", "12209"), ("UK", "London", "WA1 1DP"), ("France", "Lyon", "69004"), ("Brazil", "Resende", "08737-363"), ("Canada", "Montréal", "H1J 1C3"),
        };

        /// <summary>Gets the orders: one for each dealer.</summary>
        public ObservableCollection<DealerInfo> DealerInformation { get; } = new(Dealers.Select((dealer, index) => new DealerInfo
        {
            OrderID = 1001 + index,
            CustomerID = "C" + (2001 + (index * 17)),
            DealerName = dealer,
            DealerImage = "people_circle" + index + ".png",
            ElectonicProduct = Products[index % Products.Length],
            Quantity = 1 + ((index * 3) % 7),
            ProductPrice = 250 + ((index * 135) % 900),
            Discount = (index % 4) * 2.5,
            Freight = 15 + ((index * 23) % 60),
            ShipCity = Destinations[index % Destinations.Length].City,
            ShipCountry = Destinations[index % Destinations.Length].Country,
            ShipPortalCode = Destinations[index % Destinations.Length].PostalCode,
            ShippedDate = new DateTime(2024, 3, 1).AddDays(index * 2),
            DeliveryDelay = index % 3,
        }));
    }
}
