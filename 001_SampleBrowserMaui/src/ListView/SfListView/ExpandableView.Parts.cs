using System.Collections.ObjectModel;
using System.Globalization;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// A dish of a food category.
    /// </summary>
    public class FoodMenu : NotificationObject
    {
        private bool isSelected;

        /// <summary>Gets or sets the dish's name.</summary>
        public string? FoodName { get; set; }

        /// <summary>Gets or sets a value indicating whether the dish is chosen.</summary>
        public bool IsSelected
        {
            get => this.isSelected;
            set => this.SetProperty(ref this.isSelected, value);
        }
    }

    /// <summary>
    /// A food category and its dishes, shown when it is expanded.
    /// </summary>
    public class ListViewFoodCategory : NotificationObject
    {
        private bool isExpanded;

        /// <summary>Gets or sets the category's name.</summary>
        public string? FoodCategory { get; set; }

        /// <summary>Gets or sets the category's icon glyph.</summary>
        public string? FoodIcon { get; set; }

        /// <summary>Gets the category's dishes.</summary>
        public ObservableCollection<FoodMenu> FoodMenuCollection { get; } = new ObservableCollection<FoodMenu>();

        /// <summary>Gets or sets a value indicating whether the dishes are shown.</summary>
        public bool IsExpanded
        {
            get => this.isExpanded;
            set => this.SetProperty(ref this.isExpanded, value);
        }
    }

    /// <summary>
    /// The food categories of the expandable view sample; a tapped dish is chosen or no longer chosen.
    /// </summary>
    public class ExpandableListViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpandableListViewModel"/> class.
        /// </summary>
        public ExpandableListViewModel()
        {
            (string Category, string Icon, string[] Dishes)[] categories =
            [
                ("Starters", "\ue7b0", ["Tomato Soup", "Garlic Bread", "Spring Rolls", "Bruschetta"]),
                ("Main Course", "\ue7b1", ["Grilled Chicken", "Vegetable Curry", "Beef Lasagne", "Fish and Chips"]),
                ("Desserts", "\ue7b2", ["Chocolate Cake", "Ice Cream", "Apple Pie", "Cheesecake"]),
                ("Beverages", "\ue7b3", ["Lemonade", "Iced Tea", "Coffee", "Orange Juice"]),
            ];
            foreach (var (category, icon, dishes) in categories)
            {
                var info = new ListViewFoodCategory { FoodCategory = category, FoodIcon = icon };
                dishes.Select(dish => new FoodMenu { FoodName = dish }).ToList().ForEach(info.FoodMenuCollection.Add);
                this.FoodCategoryInfo.Add(info);
            }

            this.SelectCommand = new Command<FoodMenu>(dish => dish.IsSelected = !dish.IsSelected);
        }

        /// <summary>Gets the food categories.</summary>
        public ObservableCollection<ListViewFoodCategory> FoodCategoryInfo { get; } = new ObservableCollection<ListViewFoodCategory>();

        /// <summary>Gets the command that chooses a dish, or no longer chooses it.</summary>
        public Command<FoodMenu> SelectCommand { get; }
    }

    /// <summary>
    /// Expands the tapped category's header and collapses the list's other categories.
    /// </summary>
    public class GridBehavior : Behavior<Grid>
    {
        private readonly TapGestureRecognizer tap = new TapGestureRecognizer();

        /// <summary>Gets or sets the list that shows the categories.</summary>
        public Syncfusion.Maui.ListView.SfListView? ListView { get; set; }

        /// <inheritdoc/>
        protected override void OnAttachedTo(Grid bindable)
        {
            this.tap.Tapped += this.OnTapped;
            bindable.GestureRecognizers.Add(this.tap);
            base.OnAttachedTo(bindable);
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(Grid bindable)
        {
            this.tap.Tapped -= this.OnTapped;
            bindable.GestureRecognizers.Remove(this.tap);
            base.OnDetachingFrom(bindable);
        }

        private void OnTapped(object? sender, TappedEventArgs e)
        {
            if (((Grid)sender!).BindingContext is ListViewFoodCategory category)
            {
                foreach (var other in this.ListView!.DataSource.DisplayItems.OfType<ListViewFoodCategory>().Where(other => other != category))
                {
                    other.IsExpanded = false;
                }

                category.IsExpanded = !category.IsExpanded;
            }
        }
    }

    /// <summary>
    /// Shows an expanded category's arrow up, a collapsed one's down.
    /// </summary>
    public class ExpandCollapseIconConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is true ? "\ue705" : "\ue704";

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }

    /// <summary>
    /// Shows a chosen dish's check box checked.
    /// </summary>
    public class FoodSelectionIconConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is true ? "\ue7b5" : "\ue7b4";

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }

    /// <summary>
    /// Colours a chosen dish's check box in the accent colour.
    /// </summary>
    public class FoodSelectionIconColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is true ? Color.FromArgb("#6750A4") : Application.Current?.RequestedTheme == AppTheme.Dark ? Color.FromArgb("#CAC4D0") : Color.FromArgb("#49454F");
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }
}
