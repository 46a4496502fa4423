using System.Reflection;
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

            Assert.Equal(new[] { "Menu", "Order", "Ready to Serve", "Ready to Deliver" }, board.Columns!.Select(column => column.Title));
            Assert.Equal(new[] { 7, 3, 2, 2 }, board.Columns!.Select(column => column.ItemsCount));
            foreach (var column in board.Columns!)
            {
                var items = CardsOf(board, column).Select(Item).ToList();
                Assert.Equal(column.ItemsCount, items.Count);
                Assert.All(items, item => Assert.Contains(item.Category, column.Categories));
            }

            Assert.Equal(model.MenuItems.Count, board.Columns!.Sum(column => column.ItemsCount));
            var orderHeader = Header(board, board.Columns![1]);
            Assert.Contains(orderHeader.GetVisualTreeDescendants().OfType<Label>(), label => label.Text == "Order");
            Assert.Contains(orderHeader.GetVisualTreeDescendants().OfType<Label>(), label => label.Text == "3");
            Assert.Contains("No orders", Text(board.Columns![1].NoCardTemplate.CreateContent()));
        }

        [Fact]
        public void DraggingAnOrderToAnotherColumnMovesItThereAndSetsItsCategory()
        {
            var (board, model) = Open();
            var events = Record(board);
            var order = model.MenuItems.First(item => item.Category == "Order for Dining");
            var ready = board.Columns![2];

            using (var drag = new BoardDrag(board, Card(board, order)))
            {
                drag.Over(InColumn(2));
                drag.Drop();
            }

            Assert.Equal(new[] { "DragStart", "DragLeave", "DragEnter", "DragOver", "DragOver", "DragEnd" }, events.Select(e => e.Name));
            var end = Assert.IsType<KanbanDragEndEventArgs>(events.Last().Args);
            Assert.Same(board.Columns![1], end.SourceColumn);
            Assert.Same(ready, end.TargetColumn);
            Assert.Equal("Ready to Serve", end.TargetCategory);
            Assert.Same(order, end.Data);
            Assert.Equal("Ready to Serve", order.Category);
            Assert.Equal(order, CardsOf(board, ready).Select(Item).Last());
            Assert.Equal(new[] { 7, 2, 3, 2 }, board.Columns!.Select(column => column.ItemsCount));
        }

        [Fact]
        public void DroppingADishOnAnOrderCategoryOrdersItAndTheMenuKeepsIt()
        {
            var (board, model) = Open();
            var dish = model.MenuItems[0];
            var orders = board.Columns![1];

            using (var drag = new BoardDrag(board, Card(board, dish)))
            {
                // Over a column of two categories the category choice stands in for its cards:
                // the upper half picks "Order for Dining", the lower "Order for Delivery".
                drag.Over(InColumn(1, 600));
                Assert.Empty(CardsOf(board, orders));
                drag.Drop();
            }

            Assert.Equal("Menu", dish.Category);
            Assert.Equal(dish, CardsOf(board, board.Columns![0]).Select(Item).First());
            var ordered = model.MenuItems.Last();
            Assert.Equal((dish.ItemName, "Order for Delivery", "#1008"), (ordered.ItemName, ordered.Category, ordered.OrderID));
            Assert.Equal(ordered, CardsOf(board, orders).Select(Item).Last());
            Assert.Equal(new[] { 7, 4, 2, 2 }, board.Columns!.Select(column => column.ItemsCount));
        }

        [Fact]
        public void TappingACardRaisesCardTapped()
        {
            var (board, model) = Open();
            var tapped = new List<object?>();
            board.CardTapped += (sender, e) => tapped.Add(sender);

            Card(board, model.MenuItems[3]).SendTap(new Point(10, 10));

            Assert.Equal(new object?[] { board }, tapped);
        }

        [Fact]
        public void TappingAHeaderCollapsesItsColumnAndTappingTheColumnExpandsIt()
        {
            var (board, _) = Open();
            var orders = board.Columns![1];
            var header = Header(board, orders);
            var columnView = (View)header.Parent.Parent.Parent;

            ((View)header.Parent).SendTap(new Point(10, 10));
            LayOut(board);

            Assert.False(orders.IsExpanded);
            Assert.Equal(48, columnView.Width);
            Assert.Empty(CardsOf(board, orders));
            Assert.Equal(11, board.GetVisualTreeDescendants().OfType<SfContentView>().Count(IsCard));

            columnView.SendTap(new Point(10, 10));
            LayOut(board);

            Assert.True(orders.IsExpanded);
            Assert.Equal(3, CardsOf(board, orders).Count());
        }

        [Fact]
        public void ChangingAnItemsCategoryMovesItsCard()
        {
            var (board, model) = Open();
            var order = model.MenuItems.First(item => item.Category == "Order for Delivery");

            order.Category = "Door Delivery";

            Assert.DoesNotContain(order, CardsOf(board, board.Columns![1]).Select(Item));
            Assert.Contains(order, CardsOf(board, board.Columns![3]).Select(Item));
            Assert.Equal(new[] { 7, 2, 2, 3 }, board.Columns!.Select(column => column.ItemsCount));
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
            using (var drag = new BoardDrag(board, Card(board, order)))
            {
                Assert.False(drag.Over(InColumn(0)));
                drag.Drop();
            }

            var end = Assert.IsType<KanbanDragEndEventArgs>(events.Last().Args);
            Assert.Null(end.TargetColumn);

            // A column at its maximum limit takes no more cards.
            board.Columns![2].MaximumLimit = 2;
            using (var drag = new BoardDrag(board, Card(board, order)))
            {
                Assert.False(drag.Over(InColumn(2)));
                drag.Drop();
            }

            // A DragEnd handler cancels the drop.
            board.DragEnd += (sender, e) => e.Cancel = true;
            using (var drag = new BoardDrag(board, Card(board, order)))
            {
                Assert.True(drag.Over(InColumn(3)));
                drag.Drop();
            }

            Assert.Equal("Order for Dining", order.Category);
            Assert.Equal(before, CardsOf(board, orders).Select(Item));
            Assert.Equal(new[] { 7, 3, 2, 2 }, board.Columns!.Select(column => column.ItemsCount));
        }

        [Fact]
        public void AColumnThatAllowsNoDragKeepsItsCards()
        {
            var (board, model) = Open();
            var events = Record(board);
            var served = model.MenuItems.First(item => item.Category == "Ready to Serve");

            var started = new BoardDrag(board, Card(board, served));

            Assert.False(started.Started);
            Assert.Empty(events);
            Assert.Equal(2, board.Columns![2].ItemsCount);
        }

        private static (Board Board, CustomizationViewModel Model) Open()
        {
            var window = HostPlatform.Start();
            var page = (SamplePage)HostPlatform.Open(window, "Kanban", "Customization");
            var board = page.GetVisualTreeDescendants().OfType<Board>().Single();
            ((IView)board).Arrange(new Rect(0, 0, 1000, 800));
            LayOut(board);
            return (board, (CustomizationViewModel)page.Sample.BindingContext);
        }

        // Lays the board out as a platform's layout pass would: every layout measures and arranges
        // its children in the frame its parent gave it.
        private static void LayOut(IView view)
        {
            if (view is ICrossPlatformLayout layout)
            {
                layout.CrossPlatformMeasure(view.Frame.Width, view.Frame.Height);
                layout.CrossPlatformArrange(new Rect(Point.Zero, view.Frame.Size));
            }

            foreach (var child in ((IVisualTreeElement)view).GetVisualChildren().OfType<IView>())
            {
                LayOut(child);
            }
        }

        private static Point InColumn(int index, double y = 400) => new Point((index * 250) + 125, y);

        private static bool IsCard(SfContentView view) =>
            view.GestureRecognizers.OfType<DragGestureRecognizer>().Any() && view.Parent is VisualElement { InputTransparent: false };

        private static FoodItem Item(SfContentView card) => (FoodItem)card.Content!.BindingContext;

        private static SfContentView Card(Board board, FoodItem item) =>
            board.GetVisualTreeDescendants().OfType<SfContentView>().Single(view => IsCard(view) && Item(view) == item);

        // A column's header template view; the expanded column around it holds its cards.
        private static View Header(Board board, KanbanColumn column) =>
            board.GetVisualTreeDescendants().OfType<View>().First(view => view.BindingContext == column);

        private static IEnumerable<SfContentView> CardsOf(Board board, KanbanColumn column)
        {
            var expanded = board.GetVisualTreeDescendants().OfType<View>().FirstOrDefault(view => view.BindingContext == column)?.Parent.Parent;
            return expanded == null ? Enumerable.Empty<SfContentView>() : ((View)expanded).GetVisualTreeDescendants().OfType<SfContentView>().Where(IsCard);
        }

        private static string Text(object view) => string.Join(" ", ((Element)view).GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text));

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

        /// <summary>
        /// Plays a drag as a device's platform does: the card's drag recognizer starts it, the
        /// innermost drop target under the point gets drag over and leave, the target of the last
        /// accepted drag over gets the drop, and the card's recognizer hears that the drop
        /// completed. Points are in the board's coordinates.
        /// </summary>
        private sealed class BoardDrag : IDisposable
        {
            private const BindingFlags Internal = BindingFlags.NonPublic | BindingFlags.Instance;

            private readonly Board board;

            private readonly View card;

            private readonly DataPackage data;

            private View? target;

            private Point point;

            private bool accepted;

            public BoardDrag(Board board, View card)
            {
                this.board = board;
                this.card = card;
                point = Origin(card);
                var args = (DragStartingEventArgs)typeof(DragGestureRecognizer).GetMethod("SendDragStarting", Internal)!
                    .Invoke(card.GestureRecognizers.OfType<DragGestureRecognizer>().Single(), new object?[] { card, Position(point), null })!;
                Started = !args.Cancel;
                data = args.Data;
            }

            public bool Started { get; }

            public bool Over(Point to)
            {
                LayOut(board);
                var under = HitTest(board, to) ?? board;
                if (target != null && target != under)
                {
                    Send(target, "SendDragLeave", to);
                }

                point = to;
                target = under;
                var args = Send(under, nameof(DropGestureRecognizer.SendDragOver), to);
                accepted = args.AcceptedOperation != DataPackageOperation.None;
                return accepted;
            }

            // The pointer rests at the last point, so the view under it hears one more drag over.
            public void Drop()
            {
                if (Over(point))
                {
                    var args = (DropEventArgs)Create(typeof(DropEventArgs), data.View, point);
                    foreach (var recognizer in target.GestureRecognizers.OfType<DropGestureRecognizer>())
                    {
                        ((Task)typeof(DropGestureRecognizer).GetMethod("SendDrop", Internal)!.Invoke(recognizer, new object[] { args })!).Wait();
                    }
                }
            }

            public void Dispose()
            {
                if (Started)
                {
                    typeof(DragGestureRecognizer).GetMethod("SendDropCompleted", Internal)!
                        .Invoke(card.GestureRecognizers.OfType<DragGestureRecognizer>().Single(), new object[] { new DropCompletedEventArgs() });
                }
            }

            private static Point Origin(Element? element)
            {
                double x = 0, y = 0;
                for (; element is VisualElement visual; element = element.Parent)
                {
                    x += Math.Max(0, visual.Frame.X) - (visual is ScrollView scroll ? scroll.ScrollX : 0);
                    y += Math.Max(0, visual.Frame.Y) - (visual is ScrollView scrolled ? scrolled.ScrollY : 0);
                }

                return new Point(x, y);
            }

            private static Func<IElement?, Point?> Position(Point at) =>
                element => new Point(at.X - Origin(element as Element).X, at.Y - Origin(element as Element).Y);

            private static object Create(Type type, object data, Point at) =>
                type.GetConstructors(Internal).Single(constructor => constructor.GetParameters().Length == 3).Invoke(new object?[] { data, Position(at), null });

            // The innermost view under the point that takes drops and input. A layout pass here
            // gives no view a measured size, so a view's frame is tested even where it spills out
            // of its parent's.
            private static View? HitTest(View view, Point at)
            {
                if (view.InputTransparent)
                {
                    return null;
                }

                var inner = ((IVisualTreeElement)view).GetVisualChildren().OfType<View>().Reverse().Select(child => HitTest(child, at)).FirstOrDefault(hit => hit != null);
                var origin = Origin(view);
                var inside = at.X >= origin.X && at.Y >= origin.Y && at.X < origin.X + view.Width && at.Y < origin.Y + view.Height;
                return inner ?? (inside && view.GestureRecognizers.OfType<DropGestureRecognizer>().Any() ? view : null);
            }

            private DragEventArgs Send(View view, string method, Point at)
            {
                var args = (DragEventArgs)Create(typeof(DragEventArgs), data, at);
                foreach (var recognizer in view.GestureRecognizers.OfType<DropGestureRecognizer>())
                {
                    typeof(DropGestureRecognizer).GetMethod(method, BindingFlags.Public | Internal)!.Invoke(recognizer, new object[] { args });
                }

                return args;
            }
        }
    }
}
