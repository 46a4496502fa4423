/*
 * Drives the Kanban Customization sample in the host and checks cards, columns and drag-and-drop
 * events against the sample's view model, whose MenuItems back the cards. Open starts a window,
 * opens and lays out the sample, and returns the board with that view model. The helpers find
 * views in the board's visual tree. A column's header is the first view bound to the column, and
 * its expanded column view is two parents up. Cards are content views with a drag gesture and an
 * input-receiving parent. HostPlatform.DragAndDrop performs the gestures, and Record captures the
 * board's drag events in the order they are raised.
 */
using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.Kanban.SfKanban;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Kanban;
using Xunit;
using Board = Syncfusion.Maui.Kanban.SfKanban;

namespace SampleBrowser.Maui.Tests
{
    public class KanbanTests
    {
        [Fact]
        public void TheBoardOpensWithItsColumnsAndEachCardInTheColumnItsCategoryNames()
        {
            var (board, model) = Open();

            // The four columns start with 7, 3, 2 and 2 cards, fourteen items in all.
            Assert.Equal(new[] { "Menu", "Order", "Ready to Serve", "Ready to Deliver" }, board.Columns!.Select(column => column.Title));
            Assert.Equal(new[] { 7, 3, 2, 2 }, board.Columns!.Select(column => column.ItemsCount));
            foreach (var column in board.Columns!)
            {
                var items = CardsOf(board, column).Select(Item).ToList();
                Assert.Equal(column.ItemsCount, items.Count);
                // A column may hold several categories, so each card's category need only be one
                // of them.
                Assert.All(items, item => Assert.Contains(item.Category, column.Categories));
            }

            Assert.Equal(model.MenuItems.Count, board.Columns!.Sum(column => column.ItemsCount));
            // The Order column's header shows both its title and its card count.
            var orderHeader = Header(board, board.Columns![1]);
            Assert.Contains(orderHeader.GetVisualTreeDescendants().OfType<Label>(), label => label.Text == "Order");
            Assert.Contains(orderHeader.GetVisualTreeDescendants().OfType<Label>(), label => label.Text == "3");
            // The no-card template is created here and read through its labels, since the column
            // currently has cards.
            Assert.Contains("No orders", Text(board.Columns![1].NoCardTemplate.CreateContent()));
        }

        [Fact]
        public void DraggingAnOrderToAnotherColumnMovesItThereAndSetsItsCategory()
        {
            var (board, model) = Open();
            var events = Record(board);
            var order = model.MenuItems.First(item => item.Category == "Order for Dining");
            var ready = board.Columns![2];

            // The drop point is three quarters of the way down the target column.
            Assert.True(HostPlatform.DragAndDrop(Card(board, order), ColumnView(board, ready), new Point(100, ColumnView(board, ready).Height * 0.75)));

            // Leaving the source column gives one DragOver there and a DragLeave before DragEnter
            // on the target, then DragOver events until DragEnd.
            Assert.Equal(new[] { "DragStart", "DragOver", "DragLeave", "DragEnter", "DragOver", "DragOver", "DragEnd" }, events.Select(e => e.Name));
            var end = Assert.IsType<KanbanDragEndEventArgs>(events.Last().Args);
            Assert.Same(board.Columns![1], end.SourceColumn);
            Assert.Same(ready, end.TargetColumn);
            Assert.Equal("Ready to Serve", end.TargetCategory);
            Assert.Same(order, end.Data);
            Assert.Equal("Ready to Serve", order.Category);
            Assert.Equal(order, CardsOf(board, ready).Select(Item).Last());
            // One card moved from Order to Ready to Serve, so 7, 3, 2, 2 becomes 7, 2, 3, 2.
            Assert.Equal(new[] { 7, 2, 3, 2 }, board.Columns!.Select(column => column.ItemsCount));
        }

        [Fact]
        public void DroppingADishOnAnOrderCategoryOrdersItAndTheMenuKeepsIt()
        {
            var (board, model) = Open();
            var dish = model.MenuItems[0];
            var orders = board.Columns![1];

            // Over a column of two categories the category choice stands in for its cards: the
            // upper half picks "Order for Dining", the lower "Order for Delivery".
            var cardsShown = -1;
            // Counts the Order column's visible cards at each DragOver; zero means the category
            // choice replaced them.
            board.DragOver += (sender, e) => cardsShown = CardsOf(board, orders).Count();
            Assert.True(HostPlatform.DragAndDrop(Card(board, dish), ColumnView(board, orders), new Point(100, ColumnView(board, orders).Height * 0.75)));
            Assert.Equal(0, cardsShown);

            // The dish keeps its Menu category and its first place.
            Assert.Equal("Menu", dish.Category);
            Assert.Equal(dish, CardsOf(board, board.Columns![0]).Select(Item).First());
            var ordered = model.MenuItems.Last();
            // A new item with the dish's name is appended to MenuItems in the lower half's
            // category.
            Assert.Equal((dish.ItemName, "Order for Delivery", "#1008"), (ordered.ItemName, ordered.Category, ordered.OrderID));
            Assert.Equal(ordered, CardsOf(board, orders).Select(Item).Last());
            Assert.Equal(new[] { 7, 4, 2, 2 }, board.Columns!.Select(column => column.ItemsCount));
        }

        [Fact]
        public void TappingACardRaisesCardTapped()
        {
            var (board, model) = Open();
            var tapped = new List<(object?, KanbanColumn, int, object)>();
            board.CardTapped += (sender, e) => tapped.Add((sender, e.Column, e.Index, e.Data));

            // Menu cards follow MenuItems order, so the fourth item's card reports index 3.
            Card(board, model.MenuItems[3]).SendTap(new Point(10, 10));

            Assert.Equal(new[] { ((object?)board, board.Columns![0], 3, (object)model.MenuItems[3]) }, tapped);
        }

        [Fact]
        public void TappingAHeaderCollapsesItsColumnAndTappingTheColumnExpandsIt()
        {
            var (board, _) = Open();
            var orders = board.Columns![1];
            var header = Header(board, orders);
            // Three parents above the header is the container that receives the expanding tap;
            // ColumnView stops one level lower.
            var columnView = (View)header.Parent.Parent.Parent;

            ((View)header.Parent).SendTap(new Point(10, 10));
            // Layout runs after each tap so widths and the visual tree reflect the new state.
            HostPlatform.Layout(board.Window);

            Assert.False(orders.IsExpanded);
            // A collapsed column is 48 wide and shows no cards, which leaves 14 − 3 = 11 cards on
            // the board.
            Assert.Equal(48, columnView.Width);
            Assert.Empty(CardsOf(board, orders));
            Assert.Equal(11, board.GetVisualTreeDescendants().OfType<SfContentView>().Count(IsCard));

            columnView.SendTap(new Point(10, 10));
            HostPlatform.Layout(board.Window);

            Assert.True(orders.IsExpanded);
            Assert.Equal(3, CardsOf(board, orders).Count());
        }

        [Fact]
        public void ChangingAnItemsCategoryMovesItsCard()
        {
            var (board, model) = Open();
            var order = model.MenuItems.First(item => item.Category == "Order for Delivery");

            // Setting a category owned by the last column moves the card there without any drag.
            order.Category = "Door Delivery";

            Assert.DoesNotContain(order, CardsOf(board, board.Columns![1]).Select(Item));
            Assert.Contains(order, CardsOf(board, board.Columns![3]).Select(Item));
            Assert.Equal(new[] { 7, 2, 2, 3 }, board.Columns!.Select(column => column.ItemsCount));

            // The menu's header counts its dishes.
            model.MenuItems.First(item => item.Category == "Menu").Category = "Door Delivery";
            // After one dish leaves, the Menu header counts 7 − 1 = 6.
            Assert.Contains(Header(board, board.Columns![0]).GetVisualTreeDescendants().OfType<Label>(), label => label.Text == "6 Items");
        }

        [Fact]
        public void ADropTheBoardRefusesPutsTheCardBackInItsSlot()
        {
            var (board, model) = Open();
            var events = Record(board);
            var order = model.MenuItems.Last(item => item.Category == "Order for Dining");
            var orders = board.Columns![1];
            var before = CardsOf(board, orders).Select(Item).ToList();

            // The menu takes no drops: the drag over it accepts nothing, so it ends without one.
            Assert.False(HostPlatform.DragAndDrop(Card(board, order), ColumnView(board, board.Columns![0]), new Point(100, 200)));

            var end = Assert.IsType<KanbanDragEndEventArgs>(events.Last().Args);
            // A drag that ends without a drop reports no target column.
            Assert.Null(end.TargetColumn);

            // A column at its maximum limit takes no more cards.
            board.Columns![2].MaximumLimit = 2;
            // Ready to Serve already holds 2 cards, so a limit of 2 refuses the drop.
            Assert.False(HostPlatform.DragAndDrop(Card(board, order), ColumnView(board, board.Columns![2]), new Point(100, 200)));

            // A DragEnd handler cancels the drop.
            board.DragEnd += (sender, e) => e.Cancel = true;
            // The drop itself happens, so DragAndDrop returns true, but the cancelled DragEnd
            // leaves the item where it was.
            Assert.True(HostPlatform.DragAndDrop(Card(board, order), ColumnView(board, board.Columns![3]), new Point(100, 200)));

            Assert.Equal("Order for Dining", order.Category);
            // The Order column keeps the same cards in the same order, so the card went back to
            // its original slot.
            Assert.Equal(before, CardsOf(board, orders).Select(Item));
            Assert.Equal(new[] { 7, 3, 2, 2 }, board.Columns!.Select(column => column.ItemsCount));
        }

        [Fact]
        public void AColumnThatAllowsNoDragKeepsItsCards()
        {
            var (board, model) = Open();
            var events = Record(board);
            var served = model.MenuItems.First(item => item.Category == "Ready to Serve");

            Assert.False(HostPlatform.DragAndDrop(Card(board, served), ColumnView(board, board.Columns![3]), new Point(100, 200)));

            // Not even DragStart is raised, so the drag never begins from this column.
            Assert.Empty(events);
            Assert.Equal(2, board.Columns![2].ItemsCount);
        }

        /// <summary>
        /// Lays the window out before returning so views have sizes when gestures are sent.
        /// </summary>
        private static (Board Board, CustomizationViewModel Model) Open()
        {
            var window = HostPlatform.Start();
            var page = (SamplePage)HostPlatform.Open(window, "Kanban", "Customization");
            HostPlatform.Layout(window);
            var board = page.GetVisualTreeDescendants().OfType<Board>().Single();
            return (board, (CustomizationViewModel)page.Sample.BindingContext);
        }

        /// <summary>
        /// Content views whose parent is not an input-receiving visual element are not counted,
        /// even when they carry a drag gesture.
        /// </summary>
        private static bool IsCard(SfContentView view) =>
            view.GestureRecognizers.OfType<DragGestureRecognizer>().Any() && view.Parent is VisualElement { InputTransparent: false };

        private static FoodItem Item(SfContentView card) => (FoodItem)card.Content!.BindingContext;

        /// <summary>
        /// Single fails the test unless exactly one card shows the item.
        /// </summary>
        private static SfContentView Card(Board board, FoodItem item) =>
            board.GetVisualTreeDescendants().OfType<SfContentView>().Single(view => IsCard(view) && Item(view) == item);

        // A column's header template view; the expanded column around it holds its cards.
        private static View Header(Board board, KanbanColumn column) =>
            board.GetVisualTreeDescendants().OfType<View>().First(view => view.BindingContext == column);

        // The expanded column view that holds a column's cards.
        private static View ColumnView(Board board, KanbanColumn column) => (View)Header(board, column).Parent.Parent;

        /// <summary>
        /// Takes the same path as ColumnView, but a column with no bound header view yields no
        /// cards instead of throwing.
        /// </summary>
        private static IEnumerable<SfContentView> CardsOf(Board board, KanbanColumn column)
        {
            var expanded = board.GetVisualTreeDescendants().OfType<View>().FirstOrDefault(view => view.BindingContext == column)?.Parent.Parent;
            return expanded == null ? Enumerable.Empty<SfContentView>() : ((View)expanded).GetVisualTreeDescendants().OfType<SfContentView>().Where(IsCard);
        }

        private static string Text(object view) => string.Join(" ", ((Element)view).GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text));

        /// <summary>
        /// Returns the list the handlers fill, so a test reads it after a gesture to see the raise
        /// order.
        /// </summary>
        private static List<(string Name, EventArgs Args)> Record(Board board)
        {
            var events = new List<(string, EventArgs)>();
            board.DragStart += (sender, e) => events.Add(("DragStart", e));
            board.DragEnter += (sender, e) => events.Add(("DragEnter", e));
            board.DragOver += (sender, e) => events.Add(("DragOver", e));
            board.DragLeave += (sender, e) => events.Add(("DragLeave", e));
            board.DragEnd += (sender, e) => events.Add(("DragEnd", e));
            return events;
        }
    }
}
