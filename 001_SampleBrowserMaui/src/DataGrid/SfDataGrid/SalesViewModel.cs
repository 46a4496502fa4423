using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// A salesperson's sales in each quarter.
    /// </summary>
    public class SalesByDate
    {
        /// <summary>Gets or sets the salesperson's name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the sales of the first quarter.</summary>
        public double QS1 { get; set; }

        /// <summary>Gets or sets the sales of the second quarter.</summary>
        public double QS2 { get; set; }

        /// <summary>Gets or sets the sales of the third quarter.</summary>
        public double QS3 { get; set; }

        /// <summary>Gets or sets the sales of the fourth quarter.</summary>
        public double QS4 { get; set; }
    }

    /// <summary>
    /// The quarterly sales that the conditional styling and unbound views samples show.
    /// </summary>
    public class SalesViewModel
    {
        private static readonly string[] Names =
        {
            "Gary Clarke", "Maria Anders", "Ana Trujillo", "Thomas Hardy", "Hanna Moos", "Frédérique Citeaux",
            "Martín Sommer", "Laurence Lebihan", "Elizabeth Lincoln", "Victoria Ashworth", "Patricio Simpson", "Yang Wang",
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="SalesViewModel"/> class.
        /// </summary>
        public SalesViewModel()
        {
            this.DailySalesDetails = new ObservableCollection<SalesByDate>(Names.Select((name, index) => new SalesByDate
            {
                Name = name,
                QS1 = 500 + ((index * 1733) % 4500),
                QS2 = 500 + ((index * 2411 + 900) % 4500),
                QS3 = 500 + ((index * 3119 + 1800) % 4500),
                QS4 = 500 + ((index * 887 + 2700) % 4500),
            }));
        }

        /// <summary>Gets the sales.</summary>
        public ObservableCollection<SalesByDate> DailySalesDetails { get; }

        /// <summary>Gets the sales, under the name the unbound views sample binds.</summary>
        public ObservableCollection<SalesByDate> salesDetails => this.DailySalesDetails;
    }
}
