using System.ComponentModel;
using System.Runtime.CompilerServices;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Buttons.SfSegmentedControl
{
    /// <summary>
    /// The speaker of the getting started samples: its colours, with the picture of the one
    /// picked, its warranty and delivery options, and the price that the options picked come to.
    /// </summary>
    public class GettingStartedViewModel : INotifyPropertyChanged
    {
        private const int SpeakerPrice = 150;

        private static readonly (string Name, string Color)[] Colours =
        {
            ("black", "#1C1B1F"), ("blue", "#2E5AAC"), ("red", "#B3261E"), ("green", "#386A20"), ("gold", "#C9A227"),
        };

        private static readonly (string Text, int Price)[] Warranties = { ("No Warranty", 0), ("1 Year", 29), ("2 Years", 49) };

        private static readonly (string Text, int Price)[] Deliveries = { ("Free Delivery", 0), ("+$5 for 1 Day Delivery", 5) };

        private int selectedColoredIndex;

        private int selectedWarrantyOption;

        private int selectedDeliveryOption;

        /// <summary>
        /// Initializes a new instance of the <see cref="GettingStartedViewModel"/> class.
        /// </summary>
        public GettingStartedViewModel()
        {
            SpeakerColorOptionsInfo = Colours.Select(colour => new SfSegmentItem { Background = new SolidColorBrush(Color.FromArgb(colour.Color)) }).ToList();
            SpeakerWarrantyOptionsInfo = Warranties.Select(option => new SfSegmentItem { Text = option.Text }).ToList();
            SpeakerDeliveryOptionsInfo = Deliveries.Select(option => new SfSegmentItem { Text = option.Text }).ToList();
            SpeakerResultsOptionInfo = new List<SfSegmentItem> { new SfSegmentItem { Text = "Add to Cart" } };
            Date = $"(by {DateTime.Today.AddDays(5):ddd, MMM d})";
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets the colour segments.</summary>
        public List<SfSegmentItem> SpeakerColorOptionsInfo { get; }

        /// <summary>Gets the warranty segments.</summary>
        public List<SfSegmentItem> SpeakerWarrantyOptionsInfo { get; }

        /// <summary>Gets the delivery segments.</summary>
        public List<SfSegmentItem> SpeakerDeliveryOptionsInfo { get; }

        /// <summary>Gets the segment that puts the speaker in the cart.</summary>
        public List<SfSegmentItem> SpeakerResultsOptionInfo { get; }

        /// <summary>Gets the date by which free delivery comes.</summary>
        public string Date { get; }

        /// <summary>Gets the picture of the speaker in the colour picked.</summary>
        public string Image => $"speaker_{Colours[Math.Clamp(selectedColoredIndex, 0, Colours.Length - 1)].Name}.png";

        /// <summary>Gets the speaker's price with the warranty and delivery picked.</summary>
        public string TotalPrice => "$" + (SpeakerPrice + PriceOf(Warranties, selectedWarrantyOption) + PriceOf(Deliveries, selectedDeliveryOption));

        /// <summary>Gets or sets the index of the colour picked.</summary>
        public int SelectedColoredIndex
        {
            get => selectedColoredIndex;
            set => Set(ref selectedColoredIndex, value, nameof(Image));
        }

        /// <summary>Gets or sets the index of the warranty picked.</summary>
        public int SelectedWarrantyOption
        {
            get => selectedWarrantyOption;
            set => Set(ref selectedWarrantyOption, value, nameof(TotalPrice));
        }

        /// <summary>Gets or sets the index of the delivery picked.</summary>
        public int SelectedDeliveryOption
        {
            get => selectedDeliveryOption;
            set => Set(ref selectedDeliveryOption, value, nameof(TotalPrice));
        }

        // An option outside the list (none picked) costs nothing.
        private static int PriceOf((string Text, int Price)[] options, int index) => index >= 0 && index < options.Length ? options[index].Price : 0;

        private void Set(ref int field, int value, string dependent, [CallerMemberName] string name = "")
        {
            if (field == value)
            {
                return;
            }

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(dependent));
        }
    }
}
