/*
 * Supplies a fixed list of food names as a bindable collection of ComboBoxModel items, each set up
 * with only a Name. The constructor fills the backing field once with hard-coded entries. After
 * that, callers read or replace the whole collection through Foods. Replacing it goes through the
 * setter, which calls OnPropertyChanged so that PropertyChanged listeners learn the reference
 * changed. Adding or removing items inside the collection is reported by ObservableCollection's
 * own CollectionChanged event instead. No call order is required, because the collection is ready
 * as soon as the object is constructed.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Implementing INotifyPropertyChanged lets a data-binding engine watch Foods. Without it, a
    /// binding would read the property once and miss later replacements of the collection.
    /// </summary>
    public class ComboBoxViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Foods. It is non-null after construction because the constructor
        /// assigns it, but the setter accepts any value, including null. A caller that assigns null
        /// leaves every consumer holding a null collection.
        /// </summary>
        private ObservableCollection<ComboBoxModel> foods;
        /// <summary>
        /// Returns the very instance held in foods. Callers that add or remove items on it change
        /// what every binding sees, and those edits raise CollectionChanged rather than
        /// PropertyChanged.
        /// </summary>
        public ObservableCollection<ComboBoxModel> Foods
        {
            get { return foods; }
            // Has no equality check, so assigning the instance already stored still goes through
            // the update and the notification below.
            set
            {
                // The field is updated before the notification. That way, a listener that reacts
                // to the event by reading Foods receives the new collection, not the previous one.
                foods = value;
                // The string must match the property name exactly. If Foods is renamed and this
                // literal is not, bindings keep listening for the old name and stop refreshing
                // when the collection is replaced. For example, assigning a new
                // ObservableCollection holding three items raises PropertyChanged once with the
                // name Foods, and a bound list can then redraw showing those three items instead
                // of the constructor's entries.
                OnPropertyChanged("Foods");
            }
        }
        /// <summary>
        /// Builds the initial data eagerly, so the instance is fully usable as soon as it exists,
        /// with no separate load step and no asynchronous work. Each new instance gets its own
        /// separate collection, so changes made through one view model never show up in another.
        /// </summary>
        public ComboBoxViewModel()
        {
            // Assigns the field directly rather than the Foods property, so no PropertyChanged is
            // raised during construction; no handler could have subscribed at this point anyway.
            // The initializer adds the 200 entries below in the listed order, and consumers see
            // that order until the collection is edited or replaced. Items are plain objects with
            // only Name set here, so any other members of ComboBoxModel keep their defaults.
            foods = new ObservableCollection<ComboBoxModel>
            {
                new ComboBoxModel { Name = "Acai Bowl" },
                new ComboBoxModel { Name = "Aloo Gobi" },
                new ComboBoxModel { Name = "Arepas" },
                new ComboBoxModel { Name = "Baba Ganoush" },
                new ComboBoxModel { Name = "Bagels" },
                new ComboBoxModel { Name = "Bahn Xeo" },
                new ComboBoxModel { Name = "Baklava" },
                new ComboBoxModel { Name = "Banana Bread" },
                new ComboBoxModel { Name = "Barbecue Ribs" },
                new ComboBoxModel { Name = "Beef Bourguignon" },
                new ComboBoxModel { Name = "Beef Wellington" },
                new ComboBoxModel { Name = "Beignets" },
                new ComboBoxModel { Name = "Biryani" },
                new ComboBoxModel { Name = "Black Pudding" },
                new ComboBoxModel { Name = "Blini" },
                new ComboBoxModel { Name = "Bobotie" },
                new ComboBoxModel { Name = "Bratwurst" },
                new ComboBoxModel { Name = "Bruschetta" },
                new ComboBoxModel { Name = "Bubble Tea"},
                new ComboBoxModel { Name = "Buffalo Wings" },
                new ComboBoxModel { Name = "Bulgogi" },
                new ComboBoxModel { Name = "Burek" },
                new ComboBoxModel { Name = "Butter Chicken" },
                new ComboBoxModel { Name = "Cacio e Pepe" },
                new ComboBoxModel { Name = "Caesar Salad" },
                new ComboBoxModel { Name = "Calamari" },
                new ComboBoxModel { Name = "Ceviche" },
                new ComboBoxModel { Name = "Chaat" },
                new ComboBoxModel { Name = "Chana Masala" },
                new ComboBoxModel { Name = "Cheeseburger" },
                new ComboBoxModel { Name = "Chicken Adobo" },
                new ComboBoxModel { Name = "Chicken Kiev" },
                new ComboBoxModel { Name = "Chicken Parmigiana" },
                new ComboBoxModel { Name = "Chicken Tikka Masala" },
                new ComboBoxModel { Name = "Chili Con Carne" },
                new ComboBoxModel { Name = "Chimichanga" },
                new ComboBoxModel { Name = "Chips and Salsa" },
                new ComboBoxModel { Name = "Churros" },
                new ComboBoxModel { Name = "Clam Chowder" },
                new ComboBoxModel { Name = "Cochinita Pibil" },
                new ComboBoxModel { Name = "Cornbread" },
                new ComboBoxModel { Name = "Croissants" },
                new ComboBoxModel { Name = "Cuban Sandwich" },
                new ComboBoxModel { Name = "Currywurst" },
                new ComboBoxModel { Name = "Dim Sum" },
                new ComboBoxModel { Name = "Donburi" },
                new ComboBoxModel { Name = "Donuts" },
                new ComboBoxModel { Name = "Dosas" },
                new ComboBoxModel { Name = "Dumplings" },
                new ComboBoxModel { Name = "Eclairs" },
                new ComboBoxModel { Name = "Eggs Benedict" },
                new ComboBoxModel { Name = "Empanadas" },
                new ComboBoxModel { Name = "Enchiladas" },
                new ComboBoxModel { Name = "Falafel" },
                new ComboBoxModel { Name = "Fettuccine Alfredo" },
                new ComboBoxModel { Name = "Fish and Chips" },
                new ComboBoxModel { Name = "Focaccia" },
                new ComboBoxModel { Name = "Fondue" },
                new ComboBoxModel { Name = "French Fries" },
                new ComboBoxModel { Name = "French Onion Soup" },
                new ComboBoxModel { Name = "Fried Calamari" },
                new ComboBoxModel { Name = "Fried Rice" },
                new ComboBoxModel { Name = "Frittata" },
                new ComboBoxModel { Name = "Frog Legs" },
                new ComboBoxModel { Name = "Gado-Gado" },
                new ComboBoxModel { Name = "Galbi" },
                new ComboBoxModel { Name = "Galette" },
                new ComboBoxModel { Name = "Garlic Bread" },
                new ComboBoxModel { Name = "Gazpacho" },
                new ComboBoxModel { Name = "Gelato" },
                new ComboBoxModel { Name = "Gimbap" },
                new ComboBoxModel { Name = "Gnocchi" },
                new ComboBoxModel { Name = "Greek Salad" },
                new ComboBoxModel { Name = "Grits" },
                new ComboBoxModel { Name = "Gulab Jamun" },
                new ComboBoxModel { Name = "Gumbo" },
                new ComboBoxModel { Name = "Gyros" },
                new ComboBoxModel { Name = "Haggis" },
                new ComboBoxModel { Name = "Halo-Halo" },
                new ComboBoxModel { Name = "Hamburger" },
                new ComboBoxModel { Name = "Hummus" },
                new ComboBoxModel { Name = "Ice Cream" },
                new ComboBoxModel { Name = "Idli" },
                new ComboBoxModel { Name = "Irish Stew" },
                new ComboBoxModel { Name = "Jambalaya" },
                new ComboBoxModel { Name = "Japanese Curry" },
                new ComboBoxModel { Name = "Jollof Rice" },
                new ComboBoxModel { Name = "Kadhi" },
                new ComboBoxModel { Name = "Kare-Kare" },
                new ComboBoxModel { Name = "Katsudon" },
                new ComboBoxModel { Name = "Kimchi" },
                new ComboBoxModel { Name = "Kofta" },
                new ComboBoxModel { Name = "Koshari" },
                new ComboBoxModel { Name = "Kouign-Amann" },
                new ComboBoxModel { Name = "Kreplach" },
                new ComboBoxModel { Name = "Krispy Kreme Doughnuts" },
                new ComboBoxModel { Name = "Kumpir" },
                new ComboBoxModel { Name = "Kung Pao Chicken" },
                new ComboBoxModel { Name = "Lamb Kebab" },
                new ComboBoxModel { Name = "Larb" },
                new ComboBoxModel { Name = "Lasagna" },
                new ComboBoxModel { Name = "Lassi" },
                new ComboBoxModel { Name = "Lechon" },
                new ComboBoxModel { Name = "Lobster Bisque" },
                new ComboBoxModel { Name = "Lobster Roll" },
                new ComboBoxModel { Name = "Lokum" },
                new ComboBoxModel { Name = "Mac and Cheese" },
                new ComboBoxModel { Name = "Maki Rolls" },
                new ComboBoxModel { Name = "Malai Kofta" },
                new ComboBoxModel { Name = "Manti" },
                new ComboBoxModel { Name = "Maple Syrup Pancakes" },
                new ComboBoxModel { Name = "Margarita Pizza" },
                new ComboBoxModel { Name = "Masala Chai" },
                new ComboBoxModel { Name = "Matar Paneer" },
                new ComboBoxModel { Name = "Maultaschen" },
                new ComboBoxModel { Name = "Miso Soup" },
                new ComboBoxModel { Name = "Mochi" },
                new ComboBoxModel { Name = "Moussaka" },
                new ComboBoxModel { Name = "Muffuletta" },
                new ComboBoxModel { Name = "Naan" },
                new ComboBoxModel { Name = "Nachos" },
                new ComboBoxModel { Name = "Nasi Goreng" },
                new ComboBoxModel { Name = "New England Clam Chowder" },
                new ComboBoxModel { Name = "Okonomiyaki" },
                new ComboBoxModel { Name = "Onigiri" },
                new ComboBoxModel { Name = "Osso Buco" },
                new ComboBoxModel { Name = "Otak-Otak" },
                new ComboBoxModel { Name = "Pad Thai" },
                new ComboBoxModel { Name = "Pakora" },
                new ComboBoxModel { Name = "Palak Paneer" },
                new ComboBoxModel { Name = "Paneer Tikka" },
                new ComboBoxModel { Name = "Panna Cotta" },
                new ComboBoxModel { Name = "Peking Duck" },
                new ComboBoxModel { Name = "Pho" },
                new ComboBoxModel { Name = "Pierogi" },
                new ComboBoxModel { Name = "Piri Piri Chicken" },
                new ComboBoxModel { Name = "Pizza Margherita" },
                new ComboBoxModel { Name = "Plov" },
                new ComboBoxModel { Name = "Po' Boy Sandwich" },
                new ComboBoxModel { Name = "Poffertjes" },
                new ComboBoxModel { Name = "Polenta" },
                new ComboBoxModel { Name = "Popcorn" },
                new ComboBoxModel { Name = "Pork Belly" },
                new ComboBoxModel { Name = "Poutine" },
                new ComboBoxModel { Name = "Pretzels" },
                new ComboBoxModel { Name = "Quesadillas" },
                new ComboBoxModel { Name = "Raclette" },
                new ComboBoxModel { Name = "Ramen" },
                new ComboBoxModel { Name = "Ratatouille" },
                new ComboBoxModel { Name = "Ravioli" },
                new ComboBoxModel { Name = "Red Velvet Cake" },
                new ComboBoxModel { Name = "Rendang" },
                new ComboBoxModel { Name = "Rice and Beans" },
                new ComboBoxModel { Name = "Rogan Josh" },
                new ComboBoxModel { Name = "Rosti" },
                new ComboBoxModel { Name = "Roti" },
                new ComboBoxModel { Name = "Sachertorte" },
                new ComboBoxModel { Name = "Samosas" },
                new ComboBoxModel { Name = "Sauerbraten" },
                new ComboBoxModel { Name = "Schnitzel" },
                new ComboBoxModel { Name = "Shakshuka" },
                new ComboBoxModel { Name = "Shawarma" },
                new ComboBoxModel { Name = "Shepherd's Pie" },
                new ComboBoxModel { Name = "Shu Mai" },
                new ComboBoxModel { Name = "Singapore Noodles" },
                new ComboBoxModel { Name = "Som Tum" },
                new ComboBoxModel { Name = "Sopes" },
                new ComboBoxModel { Name = "Spanakopita" },
                new ComboBoxModel { Name = "Spaghetti Bolognese" },
                new ComboBoxModel { Name = "Spaghetti Carbonara" },
                new ComboBoxModel { Name = "Spring Rolls" },
                new ComboBoxModel { Name = "Steak Frites" },
                new ComboBoxModel { Name = "Sticky Toffee Pudding" },
                new ComboBoxModel { Name = "Stuffed Grape Leaves" },
                new ComboBoxModel { Name = "Sukiyaki" },
                new ComboBoxModel { Name = "Sushi" },
                new ComboBoxModel { Name = "Sweet and Sour Pork" },
                new ComboBoxModel { Name = "Tabbouleh" },
                new ComboBoxModel { Name = "Takoyaki" },
                new ComboBoxModel { Name = "Tamales" },
                new ComboBoxModel { Name = "Tandoori Chicken" },
                new ComboBoxModel { Name = "Tapenade" },
                new ComboBoxModel { Name = "Tempura" },
                new ComboBoxModel { Name = "Tiramisu" },
                new ComboBoxModel { Name = "Tonkatsu" },
                new ComboBoxModel { Name = "Tortilla Española" },
                new ComboBoxModel { Name = "Tostones" },
                new ComboBoxModel { Name = "Tzatziki" },
                new ComboBoxModel { Name = "Udon" },
                new ComboBoxModel { Name = "Vada Pav" },
                new ComboBoxModel { Name = "Vindaloo" },
                new ComboBoxModel { Name = "Waffles" },
                new ComboBoxModel { Name = "Wasabi Peas" },
                new ComboBoxModel { Name = "Xiao Long Bao" },
                new ComboBoxModel { Name = "Yakitori" },
                new ComboBoxModel { Name = "Yakisoba" },
                new ComboBoxModel { Name = "Yogurt" },
                new ComboBoxModel { Name = "Zaatar Manakish" },
                new ComboBoxModel { Name = "Zeppole" },
                new ComboBoxModel { Name = "Zongzi" }
            };
        }
        /// <summary>
        /// Central helper that raises PropertyChanged with this instance as sender and the given
        /// name as the changed property. Because it is private, only members of this class can
        /// signal changes. Any further notifying property added here would need to call it with its
        /// own exact name to be picked up by bindings.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
            {
            // The null-conditional invoke skips the call when no handler is attached, because the
            // event's delegate is null until the first subscription. When handlers are attached,
            // they run synchronously on whichever thread called the Foods setter, before the
            // setter returns. Setting Foods from a background thread therefore delivers the
            // notification on that thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        /// <summary>
        /// Raised only by OnPropertyChanged, which is called only from the Foods setter. Within
        /// this class, it therefore fires solely when the collection reference is assigned, never
        /// for edits made inside the collection.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
