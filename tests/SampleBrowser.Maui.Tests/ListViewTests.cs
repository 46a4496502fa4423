/*
 * Opens the ListView and PullToRefresh samples in a fresh host window, drives them with taps,
 * touch sequences, commands and scroll calls, then checks what is shown. Shown reads the binding
 * contexts of the first child of each realized ListViewItem, so it sees only rows present in the
 * visual tree, in tree order, and only items of the requested type. ViewOf returns the last child
 * of the row bound to an item, and tests tap or drag that view. Drag sends a press, a halfway move
 * and a release. Assertions check view model flags, the control's selection and the data source's
 * display items after each gesture.
 */
using System.Collections.ObjectModel;
using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.ListView.SfListView;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.DataGrid.DataPager;
using Syncfusion.Maui.DataSource.Extensions;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.PullToRefresh;
using Xunit;
using static SampleBrowser.Maui.Tests.AppThread;
using ListViewControl = Syncfusion.Maui.ListView.SfListView;

namespace SampleBrowser.Maui.Tests
{
    public class ListViewTests
    {
        /// <summary>
        /// Each call starts a new window, so samples opened in one test do not share state. The
        /// control is found by name within the sample, and "listView" is the default name.
        /// </summary>
        private static (SamplePage Page, ListViewControl List) Open(string sample, string control = "ListView", string name = "listView")
        {
            var page = (SamplePage)HostPlatform.Open(HostPlatform.Start(), control, sample);
            return (page, page.Sample.FindByName<ListViewControl>(name));
        }

        /// <summary>
        /// The type filter drops group headers and rows bound to other types.
        /// </summary>
        private static List<T> Shown<T>(ListViewControl list) => list.GetVisualTreeDescendants().OfType<ListViewItem>().Select(item => item[0]).OfType<View>().Select(view => view.BindingContext).OfType<T>().ToList();

        /// <summary>
        /// First throws when no realized row is bound to the item.
        /// </summary>
        private static View ViewOf(ListViewControl list, object item) => list.GetVisualTreeDescendants().OfType<ListViewItem>().Select(row => (View)row[^1]).First(view => view.BindingContext == item);

        /// <summary>
        /// All three points are relative to the view, starting at (10, 10). For example, dx of -80
        /// moves to (-30, 10) and releases at (-70, 10).
        /// </summary>
        private static void Drag(IView view, double dx, double dy)
        {
            view.SendTouch(PointerActions.Pressed, new Point(10, 10));
            view.SendTouch(PointerActions.Moved, new Point(10 + (dx / 2), 10 + (dy / 2)));
            view.SendTouch(PointerActions.Released, new Point(10 + dx, 10 + dy));
        }

        [Fact]
        public void GettingStartedShowsTheRecipesOfTheEmbeddedFile()
        {
            var (page, list) = Open("GettingStarted");

            // The first recipe confirms the data's order, and the rendered page shows its cooking
            // time.
            Assert.Equal(6, Shown<ListViewRecipeInfo>(list).Count);
            Assert.Equal("Spaghetti Carbonara", Shown<ListViewRecipeInfo>(list)[0].RecipeName);
            Assert.Contains("Label Text=\"25 mins\"", PageText.Render(page));
        }

        [Fact]
        public void GroupingShowsTheContactsByFirstLetterAndATapCollapsesAGroup()
        {
            var (_, list) = Open("Grouping");
            var groups = list.DataSource.DisplayItems.OfType<GroupResult>().ToList();

            // Group keys already appear in ascending order.
            Assert.Equal(groups.Select(group => (string)group.Key!).Order(), groups.Select(group => (string)group.Key!));
            var j = groups.Single(group => (string)group.Key! == "J");
            Assert.Equal(["Jack", "Jackson", "Jacob", "Jennifer"], j.Items.Cast<ListViewContactsInfo>().Select(contact => contact.ContactName));
            var shown = Shown<ListViewContactsInfo>(list).Count;

            // Tapping the J group's header collapses it, so its four contacts leave the shown
            // rows.
            ViewOf(list, j).SendTap(new Point(5, 5));
            Assert.Equal(shown - 4, Shown<ListViewContactsInfo>(list).Count);
            Assert.DoesNotContain(Shown<ListViewContactsInfo>(list), contact => contact.ContactName.StartsWith('J'));

            // Tapping the J header again, looked up anew from the display items, expands the group
            // and brings back every contact.
            ViewOf(list, list.DataSource.DisplayItems.OfType<GroupResult>().Single(group => (string)group.Key! == "J")).SendTap(new Point(5, 5));
            Assert.Equal(shown, Shown<ListViewContactsInfo>(list).Count);
        }

        [Fact]
        public void SortingFilteringFiltersByTheTypedTextAndSortsByTheIcon()
        {
            var (page, list) = Open("SortingFiltering");
            var filter = page.Sample.FindByName<SfEntry>("filterText");
            var sortIcon = page.Sample.FindByName<Label>("sortImageParent");

            filter.Text = "an";
            // Typing "an" leaves three products, in their source order.
            Assert.Equal(["Mango", "Orange", "Banana"], Shown<ListViewInventoryInfo>(list).Select(item => item.ProductName));

            // Successive taps on the sort icon go ascending, then descending, then back to the
            // unsorted order.
            HostPlatform.Tap(sortIcon);
            Assert.Equal(["Banana", "Mango", "Orange"], Shown<ListViewInventoryInfo>(list).Select(item => item.ProductName));
            HostPlatform.Tap(sortIcon);
            Assert.Equal(["Orange", "Mango", "Banana"], Shown<ListViewInventoryInfo>(list).Select(item => item.ProductName));
            HostPlatform.Tap(sortIcon);
            Assert.Equal(["Mango", "Orange", "Banana"], Shown<ListViewInventoryInfo>(list).Select(item => item.ProductName));

            filter.Text = "xyz";
            Assert.Empty(Shown<ListViewInventoryInfo>(list));
            // Clearing the filter shows all 12 products again.
            filter.Text = string.Empty;
            Assert.Equal(12, Shown<ListViewInventoryInfo>(list).Count);
        }

        [Fact]
        public void SelectionMarksTheTappedDocumentAndATapAgainDeselectsIt()
        {
            var (page, list) = Open("Selection");
            var viewModel = (ListViewSelectionViewModel)page.Sample.BindingContext;
            var first = viewModel.DocumentInfo[0];
            var second = viewModel.DocumentInfo[1];

            // Tapping another document moves the single selection to it, and tapping the selected
            // one again clears it.
            ViewOf(list, first).SendTap(new Point(5, 5));
            Assert.True(first.IsSelected);
            // The view model's list is the same instance as the control's SelectedItems.
            Assert.Same(list.SelectedItems, viewModel.SelectedItems);
            Assert.Equal([first], viewModel.SelectedItems!);

            ViewOf(list, second).SendTap(new Point(5, 5));
            Assert.False(first.IsSelected);
            Assert.True(second.IsSelected);
            Assert.Equal([second], viewModel.SelectedItems!);

            ViewOf(list, second).SendTap(new Point(5, 5));
            Assert.False(second.IsSelected);
            Assert.Empty(viewModel.SelectedItems!);
        }

        [Fact]
        public void MultipleSelectionKeepsEachTappedItemAndNoneSelectsNothing()
        {
            var (_, list) = Open("SortingFiltering");
            var items = Shown<ListViewInventoryInfo>(list);
            ViewOf(list, items[0]).SendTap(new Point(5, 5));
            ViewOf(list, items[1]).SendTap(new Point(5, 5));
            // The SortingFiltering list keeps both tapped items selected.
            Assert.Equal([items[0], items[1]], list.SelectedItems);

            var (_, grouping) = Open("Grouping");
            ViewOf(grouping, Shown<ListViewContactsInfo>(grouping)[0]).SendTap(new Point(5, 5));
            // A tap on the Grouping list selects nothing.
            Assert.Empty(grouping.SelectedItems);
        }

        [Fact]
        public void ItemReorderingMovesADraggedTrackByItsDragIndicator()
        {
            var (_, list) = Open("ItemReordering");
            var tracks = Shown<ListViewMusicInfo>(list);

            var indicator = Find<DragIndicatorView>(list, view => view.BindingContext == tracks[0]);
            // Dragging the first track's indicator down two item heights places it after the third
            // track.
            Drag(indicator, 0, 2 * list.ItemSize);
            Assert.Equal([tracks[1], tracks[2], tracks[0], tracks[3]], Shown<ListViewMusicInfo>(list).Take(4));

            var last = ViewOf(list, tracks[7]);
            last.SendTouch(PointerActions.Pressed, new Point(5, 5));
            last.SendLongPress(new Point(5, 5));
            // After a long press, releasing ten item heights above the eighth track moves it to
            // the top of the list.
            last.SendTouch(PointerActions.Released, new Point(5, 5 - (10 * list.ItemSize)));
            Assert.Same(tracks[7], Shown<ListViewMusicInfo>(list)[0]);
        }

        [Fact]
        public void SwipingDeletesOrArchivesTheSwipedMailAndUndoBringsItBack()
        {
            var (page, list) = Open("Swiping");
            var viewModel = (ListViewSwipingViewModel)page.Sample.BindingContext;
            var mail = viewModel.InboxInfo[1];

            Drag(ViewOf(list, mail), -30, 0);
            // A row with more than one child shows a swipe view. A 30-unit swipe opens none.
            Assert.Empty(list.GetVisualTreeDescendants().OfType<ListViewItem>().Where(row => row.Count > 1));

            Drag(ViewOf(list, mail), -80, 0);
            var swipeView = (Grid)list.GetVisualTreeDescendants().OfType<ListViewItem>().Single(row => row.Count > 1)[0];
            // An 80-unit left swipe opens the swipe view at the row's end, and tapping it deletes
            // the mail.
            Assert.Equal(LayoutOptions.End, swipeView.HorizontalOptions);
            HostPlatform.Tap(swipeView);
            Assert.DoesNotContain(mail, Shown<ListViewInboxInfo>(list));
            Assert.True(viewModel.IsDeleted);
            Assert.Equal("Deleted", viewModel.PopUpText);

            HostPlatform.Tap(Find<Label>(page, label => label.Text == "Undo"));
            // Undo puts the mail back at its old index 1 and clears IsDeleted.
            Assert.Same(mail, Shown<ListViewInboxInfo>(list)[1]);
            Assert.False(viewModel.IsDeleted);

            Drag(ViewOf(list, mail), 80, 0);
            HostPlatform.Tap((Grid)list.GetVisualTreeDescendants().OfType<ListViewItem>().Single(row => row.Count > 1)[0]);
            // An 80-unit right swipe opens the other action, which removes the mail from the inbox
            // and reports it as archived.
            Assert.DoesNotContain(mail, viewModel.InboxInfo);
            Assert.Equal("Archived", viewModel.PopUpText);
        }

        [Fact]
        public void SwipingMarksATappedMailOpenedAndItsStarAFavourite()
        {
            var (page, list) = Open("Swiping");
            var mail = ((ListViewSwipingViewModel)page.Sample.BindingContext).InboxInfo[0];

            Drag(ViewOf(list, mail), 80, 0);
            // Tapping the mail while its swipe view is open marks it opened and closes the swipe
            // view.
            ViewOf(list, mail).SendTap(new Point(5, 5));
            Assert.True(mail.IsOpened);
            Assert.Empty(list.GetVisualTreeDescendants().OfType<ListViewItem>().Where(row => row.Count > 1));

            // The star is the only label in the row with a gesture recognizer.
            HostPlatform.Tap(Find<Label>(ViewOf(list, mail), label => label.GestureRecognizers.Count > 0));
            Assert.True(mail.IsFavorite);
        }

        [Fact]
        public void LoadMoreAddsABatchWhenScrolledToTheEndOrTheButtonIsTapped()
        {
            var (page, list) = Open("LoadMore");
            // Each batch adds 100 reviews. Scrolling to row 50 loads nothing, and reaching row 99
            // loads the next batch.
            Assert.Equal(100, Shown<ListViewProductReviewInfo>(list).Count);
            list.ScrollToRowIndex(50);
            Assert.Equal(100, Shown<ListViewProductReviewInfo>(list).Count);
            list.ScrollToRowIndex(99);
            Assert.Equal(200, Shown<ListViewProductReviewInfo>(list).Count);
            list.ScrollToRowIndex(199);
            Assert.Equal(200, Shown<ListViewProductReviewInfo>(list).Count);

            (page, list) = Open("LoadMore");
            Assert.Empty(list.GetVisualTreeDescendants().OfType<Button>());
            page.Sample.FindByName<SfComboBox>("comboBox").SelectedItem = "Manual";
            list.ScrollToRowIndex(99);
            // In Manual mode, reaching the end loads nothing until the button is clicked.
            Assert.Equal(100, Shown<ListViewProductReviewInfo>(list).Count);
            ((IButtonController)Find<Button>(list, button => button.Text == "Load More")).SendClicked();
            Assert.Equal(200, Shown<ListViewProductReviewInfo>(list).Count);
        }

        [Fact]
        public void PagingShowsThePageOfTheTappedPagerButton()
        {
            var (page, list) = Open("Paging", name: "verticalListView");
            var pager = page.Sample.FindByName<SfDataPager>("dataPager");
            Assert.Equal("Eiffel Tower", Shown<PlaceInfo>(list)[0].Name);
            Assert.Equal(10, Shown<PlaceInfo>(list).Count);

            // The pager's page 3 button is invoked through its command, and page 3 holds five
            // places.
            Find<Button>(pager, button => button.Text == "3").Command.Execute(null);
            Assert.Equal(["Neuschwanstein", "Table Mountain", "Burj Khalifa", "Statue of Liberty", "Sagrada Familia"], Shown<PlaceInfo>(list).Select(place => place.Name));
        }

        /// <summary>
        /// The same pull-to-refresh inbox sample is reachable under both controls.
        /// </summary>
        [Theory]
        [InlineData("ListView", "PullToRefresh")]
        [InlineData("PullToRefresh", "ListViewPullToRefresh")]
        public void PullingToRefreshAddsNewMailsToTodaysGroup(string control, string sample)
        {
            var (page, list) = Open(sample, control);
            var pull = page.Sample.FindByName<SfPullToRefresh>("pullToRefresh");
            var mails = list.DataSource.DisplayItems.Count(item => item is not GroupResult);
            Assert.Equal(6, mails);
            // The first group is keyed by today's date.
            Assert.Equal(DateTime.Today, list.DataSource.DisplayItems.OfType<GroupResult>().First().Key);

            // A pull of half the threshold adds nothing.
            Drag(pull, 0, pull.PullingThreshold / 2);
            Assert.Equal(mails, list.DataSource.DisplayItems.Count(item => item is not GroupResult));

            var today = list.DataSource.DisplayItems.OfType<GroupResult>().First().Count;
            // A full-threshold pull finishes refreshing before Drag returns. It adds two mails,
            // both into the first group.
            Drag(pull, 0, pull.PullingThreshold);
            Assert.False(pull.IsRefreshing);
            Assert.Equal(mails + 2, list.DataSource.DisplayItems.Count(item => item is not GroupResult));
            Assert.Equal(today + 2, list.DataSource.DisplayItems.OfType<GroupResult>().First().Count);
            Assert.Contains("Label Text=\"Today\"", PageText.Render(page));

            page.Sample.FindByName<SfComboBox>("comboBox").SelectedItem = "Push";
            // Choosing Push in the combo box sets the transition mode.
            Assert.Equal(PullToRefreshTransitionType.Push, pull.TransitionMode);
        }

        [Fact]
        public void PullToRefreshViewShowsAWeekOfWeatherAndAPullAddsTheNextDay()
        {
            var (page, list) = Open("PullToRefreshView", "PullToRefresh");
            var pull = Find<SfPullToRefresh>(page.Sample);
            // The list starts with a week of days, and the first is labelled Today.
            Assert.Equal(7, Shown<SampleBrowser.Maui.PullToRefresh.WeatherData>(list).Count);
            Assert.Contains("Label #listDay Text=\"Today\"", PageText.Render(page));

            Drag(pull, 0, pull.PullingThreshold);
            Assert.False(pull.IsRefreshing);
            var days = Shown<SampleBrowser.Maui.PullToRefresh.WeatherData>(list);
            Assert.Equal(8, days.Count);
            // A pull adds an eighth day, seven days after today.
            Assert.Equal(DateTime.Today.AddDays(7), days[^1].Date);
        }

        [Fact]
        public void ExpandableViewExpandsOneCategoryAtATimeAndChoosesTappedDishes()
        {
            var (page, list) = Open("ExpandableView");
            var viewModel = (ExpandableListViewModel)page.Sample.BindingContext;
            var starters = viewModel.FoodCategoryInfo[0];
            var desserts = viewModel.FoodCategoryInfo[2];
            // A category's header is the grid in its row that has behaviors attached.
            Grid Header(ListViewFoodCategory category) => Find<Grid>(ViewOf(list, category), grid => grid.Behaviors.Count > 0);

            // Expanding one category collapses the one that was open before.
            HostPlatform.Tap(Header(starters));
            Assert.True(starters.IsExpanded);
            HostPlatform.Tap(Header(desserts));
            Assert.False(starters.IsExpanded);
            Assert.True(desserts.IsExpanded);

            // A dish's tappable grid is bound to the dish and has a gesture recognizer. Tapping it
            // selects the dish.
            HostPlatform.Tap(Find<Grid>(ViewOf(list, desserts), grid => grid.BindingContext == desserts.FoodMenuCollection[1] && grid.GestureRecognizers.Count > 0));
            Assert.True(desserts.FoodMenuCollection[1].IsSelected);
            HostPlatform.Tap(Header(desserts));
            Assert.False(desserts.IsExpanded);
        }

        [Fact]
        public void GridLayoutMarksATappedAlbumAFavourite()
        {
            var (page, list) = Open("GridLayout");
            var album = Shown<ListViewGalleryInfo>(list)[2];

            // The album's tappable grid toggles its favourite flag, and all 8 albums stay shown.
            HostPlatform.Tap(Find<Grid>(ViewOf(list, album), grid => grid.GestureRecognizers.Count > 0));
            Assert.True(album.IsFavorite);
            Assert.Equal(8, Shown<ListViewGalleryInfo>(list).Count);
        }
    }
}
