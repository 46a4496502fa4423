/*
 * Holds the board, the drag-end handler and the template loaders of the kanban sample.
 * OnHandleDragEnd stops a dish dragged off the Menu column from moving and passes it to the view
 * model's Order. The card therefore stays on the menu, and the view model decides what goes in the
 * target category. Each loader keeps root, the page, and its LoadDataTemplate returns a new view
 * on each call. Some loaders build their view inline. Others call the page's own builders or
 * ColumnHeaderTemplate and, where those return a DataTemplate, call CreateContent to get a view.
 * Colors come from SetDynamicResource, so they follow changes to the named theme resources.
 */
using Syncfusion.Maui.Kanban;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
    /// <content>
    /// The board, what a card dropped off the menu does, and the loaders that build each template's
    /// view for <see cref="InitializeComponent"/>.
    /// </content>
    public partial class Customization : SampleView
    {
        private global::Syncfusion.Maui.Kanban.SfKanban kanban;

        /// <summary>
        /// The menu keeps its dishes: a dish dropped on an order category is ordered instead of
        /// moved, and its menu card goes back to the menu.
        /// </summary>
        private void OnHandleDragEnd(object? sender, KanbanDragEndEventArgs e)
        {
            // Acts only on a FoodItem of the Menu category that is dropped in a different column
            // that has a category, and only when the page's binding context is a
            // CustomizationViewModel. Any other drag returns here and keeps the board's usual
            // behavior.
            if (e.Data is not FoodItem dish || dish.Category != "Menu" || e.TargetColumn == null || e.TargetColumn == e.SourceColumn
                || e.TargetCategory == null || BindingContext is not CustomizationViewModel viewModel)
            {
                return;
            }

            // Cancelling the drag keeps the menu card where it was. Ordering is left to the view
            // model, which gets the target category's text; the ! only silences the nullable
            // warning.
            e.Cancel = true;
            viewModel.Order(dish, e.TargetCategory.ToString()!);
        }

        private sealed class NoCardTemplateLoader
        {
            internal Customization root;

            internal object LoadDataTemplate()
            {
                // The view shown when a column has no cards.
                var label = new Label { Text = "No orders", FontSize = 14, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
                label.SetDynamicResource(Label.TextColorProperty, "ContentForegroundAlt1");
                return label;
            }
        }

        private sealed class MenuHeaderTemplateLoader
        {
            internal Customization root;

            /// <summary>
            /// CreateHeaderTemplate returns a DataTemplate, so CreateContent builds a new header
            /// from it on each call.
            /// </summary>
            internal object LoadDataTemplate() => root.CreateHeaderTemplate().CreateContent();
        }

        private sealed class OrderHeaderTemplateLoader
        {
            internal Customization root;

            /// <summary>
            /// Each call makes a new ColumnHeaderTemplate for the page and takes its view.
            /// </summary>
            internal object LoadDataTemplate() => new ColumnHeaderTemplate(root).LoadDataTemplate();
        }

        private sealed class ReadyToServeHeaderTemplateLoader
        {
            internal Customization root;

            /// <summary>
            /// CreateReadyToServeHeader already returns a view, so no CreateContent is needed here.
            /// </summary>
            internal object LoadDataTemplate() => root.CreateReadyToServeHeader();
        }

        /// <summary>
        /// The delivery column's header: its title and card count.
        /// </summary>
        private sealed class DoorDeliveryHeaderTemplateLoader
        {
            internal Customization root;

            internal object LoadDataTemplate()
            {
                var title = new Label { FontSize = 14 };
                title.SetBinding(Label.TextProperty, "Title");
                var count = new Label { FontSize = 14 };
                // For an ItemsCount of 3, the format shows "- 3 Items" after the title.
                count.SetBinding(Label.TextProperty, "ItemsCount", stringFormat: "- {0} Items");
                title.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                count.SetDynamicResource(Label.TextColorProperty, "ContentForegroundAlt1");
                return new HorizontalStackLayout { Padding = 8, Spacing = 4, VerticalOptions = LayoutOptions.Center, Children = { title, count } };
            }
        }

        /// <summary>
        /// A dish of the menu: its picture and name.
        /// </summary>
        private sealed class MenuCardTemplateLoader
        {
            internal Customization root;

            internal object LoadDataTemplate()
            {
                var picture = new Image { HeightRequest = 50, WidthRequest = 50 };
                // Image and ItemName are resolved against the card's own binding context, which is
                // the item it shows.
                picture.SetBinding(Image.SourceProperty, "Image");
                var name = new Label { FontSize = 14, VerticalOptions = LayoutOptions.Center };
                name.SetBinding(Label.TextProperty, "ItemName");
                name.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                var card = new Border { Content = new HorizontalStackLayout { Padding = 10, Spacing = 10, Children = { picture, name } } };
                card.SetDynamicResource(VisualElement.BackgroundColorProperty, "ContentBackground");
                return card;
            }
        }

        private sealed class OrderCardTemplateLoader
        {
            internal Customization root;

            /// <summary>
            /// This calls the page's own LoadDataTemplate, not the loader's, and builds a view from
            /// the DataTemplate it returns.
            /// </summary>
            internal object LoadDataTemplate() => root.LoadDataTemplate().CreateContent();
        }

        private sealed class ReadyToServeCardTemplateLoader
        {
            internal Customization root;

            internal object LoadDataTemplate() => root.CreateReadyToServeCardTemplate().CreateContent();
        }

        /// <summary>
        /// An order ready to deliver: the dish's name and the order's number.
        /// </summary>
        private sealed class DeliveryCardTemplateLoader
        {
            internal Customization root;

            internal object LoadDataTemplate()
            {
                var name = new Label { FontSize = 14 };
                name.SetBinding(Label.TextProperty, "ItemName");
                var order = new Label { FontSize = 12 };
                // The order's number is bound as it is, with no format.
                order.SetBinding(Label.TextProperty, "OrderID");
                name.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                order.SetDynamicResource(Label.TextColorProperty, "ContentForeground");
                var card = new Border { Content = new VerticalStackLayout { Padding = 10, Spacing = 5, Children = { name, order } } };
                card.SetDynamicResource(VisualElement.BackgroundColorProperty, "ContentBackground");
                return card;
            }
        }
    }
}
