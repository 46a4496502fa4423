using System.ComponentModel;

namespace SampleBrowser.Maui.Inputs.Samples.NumericUpDown.NumericUpDownGettingStarted.Model
{
    /// <summary>
    /// A product in the cart: its image, name, description and unit price, the quantity stepped
    /// for it, and the sub total they make.
    /// </summary>
    public class ProductInfo : INotifyPropertyChanged
    {
        private double count = 1;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets or sets the image's file name.</summary>
        public string ProductImage { get; set; } = string.Empty;

        /// <summary>Gets or sets the name.</summary>
        public string ProductName { get; set; } = string.Empty;

        /// <summary>Gets or sets the description.</summary>
        public string ProductDescription { get; set; } = string.Empty;

        /// <summary>Gets or sets the price of one unit.</summary>
        public double Price { get; set; }

        /// <summary>Gets or sets the quantity.</summary>
        public double Count
        {
            get => this.count;
            set
            {
                this.count = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Count)));
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.TotalPrice)));
            }
        }

        /// <summary>Gets the price of the quantity.</summary>
        public double TotalPrice => this.Price * this.Count;
    }
}
