using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SampleBrowser.Maui.Inputs.Samples.NumericUpDown.NumericUpDownGettingStarted.Model;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Inputs.Samples.NumericUpDown.NumericUpDownGettingStarted.ViewModel
{
    /// <summary>
    /// The view model of the numeric up-down sample: the products whose quantities are stepped, and
    /// the options, chosen by index in the options' combo boxes, of where every quantity's up and
    /// down buttons are placed, which side they sit on and which comes first.
    /// </summary>
    public class GettingStartedViewModel : INotifyPropertyChanged
    {
        private NumericEntryUpDownPlacementMode buttonPlacement;
        private NumericEntryUpDownButtonAlignment buttonAlignment;
        private NumericEntryUpDownOrder buttonOrder;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets the products.</summary>
        public ObservableCollection<ProductInfo> ProductInfo { get; } = new ObservableCollection<ProductInfo>
        {
            new ProductInfo { ProductName = "Headphones", ProductImage = "headphones.png", Price = 49.99, ProductDescription = "Over-ear wireless headphones with noise cancelling and a 30-hour battery." },
            new ProductInfo { ProductName = "Smart Watch", ProductImage = "smartwatch.png", Price = 129.5, ProductDescription = "A water-resistant watch that counts steps and heart rate and shows messages." },
            new ProductInfo { ProductName = "Speaker", ProductImage = "speaker.png", Price = 35, ProductDescription = "A pocket Bluetooth speaker for music anywhere." },
        };

        /// <summary>Gets the names of the placements of the up and down buttons.</summary>
        public IList<string> ButtonPlacementList { get; } = Enum.GetNames<NumericEntryUpDownPlacementMode>();

        /// <summary>Gets the names of the sides the up and down buttons sit on.</summary>
        public IList<string> ButtonAlignmentList { get; } = Enum.GetNames<NumericEntryUpDownButtonAlignment>();

        /// <summary>Gets the names of the orders of the up and down buttons.</summary>
        public IList<string> ButtonOrderList { get; } = Enum.GetNames<NumericEntryUpDownOrder>();

        /// <summary>Gets or sets the index of the chosen placement.</summary>
        public int ButtonPlacementListSelectedIndex
        {
            get => (int)this.ButtonPlacement;
            set => this.ButtonPlacement = (NumericEntryUpDownPlacementMode)value;
        }

        /// <summary>Gets or sets the index of the chosen side.</summary>
        public int ButtonAlignmentListSelectedIndex
        {
            get => (int)this.ButtonAlignment;
            set => this.ButtonAlignment = (NumericEntryUpDownButtonAlignment)value;
        }

        /// <summary>Gets or sets the index of the chosen order.</summary>
        public int ButtonOrderListSelectedIndex
        {
            get => (int)this.ButtonOrder;
            set => this.ButtonOrder = (NumericEntryUpDownOrder)value;
        }

        /// <summary>Gets or sets where the up and down buttons are placed.</summary>
        public NumericEntryUpDownPlacementMode ButtonPlacement
        {
            get => this.buttonPlacement;
            set => this.Set(ref this.buttonPlacement, value);
        }

        /// <summary>Gets or sets the side the up and down buttons sit on.</summary>
        public NumericEntryUpDownButtonAlignment ButtonAlignment
        {
            get => this.buttonAlignment;
            set => this.Set(ref this.buttonAlignment, value);
        }

        /// <summary>Gets or sets which of the up and down buttons comes first.</summary>
        public NumericEntryUpDownOrder ButtonOrder
        {
            get => this.buttonOrder;
            set => this.Set(ref this.buttonOrder, value);
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string name = "")
        {
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
