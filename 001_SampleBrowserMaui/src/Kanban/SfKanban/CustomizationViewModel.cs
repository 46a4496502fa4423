using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
    /// <summary>
    /// The restaurant board's cards: the seven dishes of the menu and the orders on their way from
    /// the kitchen to the table or the door.
    /// </summary>
    public class CustomizationViewModel
    {
        private int lastOrderNumber = 1000;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomizationViewModel"/> class.
        /// </summary>
        public CustomizationViewModel()
        {
            MenuItems = new ObservableCollection<FoodItem>();
            foreach (var (name, image) in new[]
            {
                ("Cheese Pizza", "pizza.png"), ("Chicken Burger", "burger.png"), ("Veg Sandwich", "sandwich.png"),
                ("French Fries", "fries.png"), ("Pasta Alfredo", "pasta.png"), ("Caesar Salad", "salad.png"),
                ("Chocolate Cake", "cake.png"),
            })
            {
                MenuItems.Add(new FoodItem { ItemName = name, Image = image, OrderID = string.Empty, Category = "Menu" });
            }

            Order(MenuItems[1], "Order for Dining");
            Order(MenuItems[4], "Order for Dining");
            Order(MenuItems[0], "Order for Delivery");
            Order(MenuItems[5], "Ready to Serve");
            Order(MenuItems[6], "Ready to Serve");
            Order(MenuItems[3], "Door Delivery");
            Order(MenuItems[2], "Door Delivery");
        }

        /// <summary>
        /// Gets the cards of the board.
        /// </summary>
        public ObservableCollection<FoodItem> MenuItems { get; }

        /// <summary>
        /// Orders a dish: adds a card of it with the next order number in the given category.
        /// </summary>
        /// <param name="dish">The dish ordered.</param>
        /// <param name="category">The category of the new order.</param>
        /// <returns>The new order.</returns>
        public FoodItem Order(FoodItem dish, string category)
        {
            var order = new FoodItem { ItemName = dish.ItemName, Image = dish.Image, OrderID = "#" + ++lastOrderNumber, Category = category };
            MenuItems.Add(order);
            return order;
        }
    }
}
