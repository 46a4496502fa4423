using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace SampleBrowser.Maui.Chips
{
    /// <summary>
    /// The chip samples' data. For getting started: a speaker's colours, with the picture of the
    /// one picked, its add-ons and delivery options, and the prices that the page totals. For the
    /// chip types: the items of each kind of chip, and the search that the action chips run.
    /// </summary>
    public class ChipViewModel : INotifyPropertyChanged
    {
        private object selectedColorItem;

        private string totalPrice;

        private object selectedItem;

        private string placeHolderText = "Enter a brand";

        private string inputText = string.Empty;

        private object selectedFilterItems = new ObservableCollection<object>();

        private string result = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChipViewModel"/> class.
        /// </summary>
        public ChipViewModel()
        {
            selectedColorItem = ColorItems[0];
            SelectedDeliveryOption = DeliveryOptions[0];
            TotalAmount = FinalAmount = FinalPrice;
            totalPrice = "$ " + FinalPrice;
            Date = $"(by {DateTime.Today.AddDays(5):ddd, MMM d})";
            selectedItem = ChoiceItems[0];
            ActionCommand = new Command<object>(OnAction);
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets the speaker's colours.</summary>
        public List<string> ColorItems { get; } = new List<string> { "Black", "Blue", "Red", "Green" };

        /// <summary>Gets or sets the colour picked.</summary>
        public object SelectedColorItem
        {
            get => selectedColorItem;
            set
            {
                if (Set(ref selectedColorItem, value))
                {
                    OnPropertyChanged(nameof(Image));
                }
            }
        }

        /// <summary>Gets the picture of the speaker in the colour picked.</summary>
        public string Image => $"speaker_{SelectedColorItem?.ToString()?.ToLowerInvariant()}.png";

        /// <summary>Gets the add-ons.</summary>
        public List<string> AddOnItems { get; } = new List<string> { "Fast Charge", "512 MB SD Card", "2 Years Extended Warranty" };

        /// <summary>Gets the add-ons picked.</summary>
        public ObservableCollection<object> SelectedAddOnItems { get; } = new ObservableCollection<object>();

        /// <summary>Gets the delivery options.</summary>
        public List<string> DeliveryOptions { get; } = new List<string> { "Free Delivery", "+$5 for 1 Day Delivery" };

        /// <summary>Gets or sets the delivery option picked.</summary>
        public object SelectedDeliveryOption { get; set; }

        /// <summary>Gets the date by which free delivery comes.</summary>
        public string Date { get; }

        /// <summary>Gets the speaker's own price, shown while no add-on is picked.</summary>
        public int FinalPrice { get; } = 2999;

        /// <summary>Gets or sets the fast charge's price, or 0 when it is not picked.</summary>
        public int FastChargePrice { get; set; }

        /// <summary>Gets or sets the SD card's price, or 0 when it is not picked.</summary>
        public int SDCardPrice { get; set; }

        /// <summary>Gets or sets the extended warranty's price, or 0 when it is not picked.</summary>
        public int WarrentyPrice { get; set; }

        /// <summary>Gets or sets the delivery's price.</summary>
        public int DeliveryPrice { get; set; }

        /// <summary>Gets or sets the amount that the page totalled.</summary>
        public int TotalAmount { get; set; }

        /// <summary>Gets or sets the amount last totalled.</summary>
        public int FinalAmount { get; set; }

        /// <summary>Gets or sets the total shown.</summary>
        public string TotalPrice
        {
            get => totalPrice;
            set => Set(ref totalPrice, value);
        }

        /// <summary>Gets the electronic items to choose from.</summary>
        public List<string> ChoiceItems { get; } = new List<string> { "Laptop", "Mobile", "Tablet", "Smart Watch" };

        /// <summary>Gets or sets the electronic item chosen.</summary>
        public object SelectedItem
        {
            get => selectedItem;
            set => Set(ref selectedItem, value);
        }

        /// <summary>Gets the brand names entered.</summary>
        public ObservableCollection<string> InputItems { get; } = new ObservableCollection<string> { "Apple", "Samsung" };

        /// <summary>Gets or sets the hint in the brand entry.</summary>
        public string PlaceHolderText
        {
            get => placeHolderText;
            set => Set(ref placeHolderText, value);
        }

        /// <summary>Gets or sets the text in the brand entry.</summary>
        public string InputText
        {
            get => inputText;
            set => Set(ref inputText, value);
        }

        /// <summary>Gets the features to filter by.</summary>
        public List<string> FilterItems { get; } = new List<string> { "Touch Screen", "Wireless Charging", "Water Resistant", "Fingerprint Sensor" };

        /// <summary>Gets or sets the features picked, as the filter chips keep them.</summary>
        public object SelectedFilterItems
        {
            get => selectedFilterItems;
            set => Set(ref selectedFilterItems, value);
        }

        /// <summary>Gets the actions.</summary>
        public List<string> ActionItems { get; } = new List<string> { "Search", "Clear" };

        /// <summary>Gets the command that an action chip runs with its action.</summary>
        public ICommand ActionCommand { get; }

        /// <summary>Gets or sets what the last search found.</summary>
        public string Result
        {
            get => result;
            set => Set(ref result, value);
        }

        // Search describes the item chosen, the brands entered and the features picked; Clear
        // empties the results.
        private void OnAction(object action)
        {
            if (!Equals(action, "Search"))
            {
                Result = string.Empty;
                return;
            }

            var features = (SelectedFilterItems as System.Collections.IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            Result = $"{SelectedItem} of {(InputItems.Count == 0 ? "any brand" : string.Join(", ", InputItems))}"
                + (features.Count == 0 ? string.Empty : " with " + string.Join(", ", features));
        }

        private bool Set<T>(ref T field, T value, [CallerMemberName] string name = "")
        {
            if (Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(name);
            return true;
        }

        private void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
