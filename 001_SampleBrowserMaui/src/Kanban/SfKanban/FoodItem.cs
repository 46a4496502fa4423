using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
    /// <summary>
    /// A card of the restaurant board: a dish of the menu, or an order of one. Its category places
    /// it in a column; the board changes it when the card is dropped in another column.
    /// </summary>
    public class FoodItem : INotifyPropertyChanged
    {
        private string? category;

        /// <summary>
        /// Occurs when a property of the card changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets the dish's name.
        /// </summary>
        public string? ItemName { get; set; }

        /// <summary>
        /// Gets or sets the order's number, such as "#1001"; empty for a dish of the menu.
        /// </summary>
        public string? OrderID { get; set; }

        /// <summary>
        /// Gets or sets the dish's picture.
        /// </summary>
        public string? Image { get; set; }

        /// <summary>
        /// Gets or sets the card's category: "Menu", "Order for Dining", "Order for Delivery",
        /// "Ready to Serve" or "Door Delivery".
        /// </summary>
        public string? Category
        {
            get => category;
            set
            {
                category = value;
                OnPropertyChanged();
            }
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
