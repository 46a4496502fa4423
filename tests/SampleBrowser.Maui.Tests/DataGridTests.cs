/*
 * Drives the DataGrid sample pages through a hosted window and checks what they show and how they
 * react to taps, switches and combo-box choices. Two further tests exercise the collection view
 * and summary formatter with no page at all. Open starts a host, opens the named sample and finds
 * its grid named dataGrid. Items reads the data behind the view's records in view order, and
 * RecordRows takes the realized rows that carry data, so tests can compare the model, the view and
 * the visible cells. Tap sends a tap at a view's origin, and button clicks go through
 * IButtonController.SendClicked.
 */
using System.ComponentModel;
using SampleBrowser.Maui.DataGrid;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Data;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.DataGrid.DataPager;
using Syncfusion.Maui.Inputs;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    public class DataGridTests
    {
        [Fact]
        public void GettingStartedShowsTheStandingsBestFirst()
        {
            var (_, grid) = Open("GettingStarted");

            var teams = Items<Team>(grid);
            Assert.Equal(10, teams.Count);
            // Records must be in descending PCT order, best team first.
            Assert.Equal(teams.OrderByDescending(team => team.PCT).Select(team => team.TeamName), teams.Select(team => team.TeamName));
            Assert.Equal(0, teams[0].GB);
            // Games behind is half the win gap plus the loss gap against the leader. For example,
            // a leader at 10-2 and a second team at 8-3 give ((10-8)+(3-2))/2 = 1.5.
            Assert.Equal(((teams[0].Wins - teams[1].Wins) + (teams[1].Losses - teams[0].Losses)) / 2.0, teams[1].GB);
            var firstRow = RecordRows(grid)[0];
            // The first row contains exactly one Label, the team name, so Single finds it. The
            // other cells expose Text directly.
            Assert.Equal(teams[0].TeamName, firstRow.GetVisualTreeDescendants().OfType<Label>().Single().Text);
            Assert.Equal(teams[0].Wins.ToString(), Cell(firstRow, 1).Text);
        }

        [Fact]
        public void SortingSampleSortsByTappedHeadersAsItsSwitchesAllow()
        {
            var (page, grid) = Open("Sorting");
            // The grid starts out sorted by OrderID descending.
            Assert.Equal(Items<OrderInfo>(grid).Select(order => order.OrderID).OrderDescending(), Items<OrderInfo>(grid).Select(order => order.OrderID));

            // The first tap on Name replaces the initial sort with an ascending Name sort, and the
            // second tap turns it descending.
            Tap(Header(grid, "Name"));
            Assert.Equal(Items<OrderInfo>(grid).Select(order => order.FirstName).Order(), Items<OrderInfo>(grid).Select(order => order.FirstName));
            // Cell index 2 is the first-name cell of the top record row.
            Assert.Equal(Items<OrderInfo>(grid)[0].FirstName, Cell(RecordRows(grid)[0], 2).Text);
            Tap(Header(grid, "Name"));
            Assert.Equal(ListSortDirection.Descending, Assert.Single(grid.SortColumnDescriptions).SortDirection);

            // With multi-sorting on, tapping Country adds a second description after FirstName
            // instead of replacing it.
            Tap(Switch(page, "multiSorting"));
            Tap(Header(grid, "Country"));
            Assert.Equal(new[] { "FirstName", "ShipCountry" }, grid.SortColumnDescriptions.Select(description => description.ColumnName));
            Assert.Equal(Items<OrderInfo>(grid).OrderByDescending(order => order.FirstName).ThenBy(order => order.ShipCountry), Items<OrderInfo>(grid));

            // Country was already ascending, so with tri-state sorting the two taps make it
            // descending and then remove it, leaving FirstName.
            Tap(Switch(page, "triSorting"));
            Tap(Header(grid, "Country"));
            Tap(Header(grid, "Country"));
            Assert.Equal("FirstName", Assert.Single(grid.SortColumnDescriptions).ColumnName);

            // After both switches are toggled, taps on City and Order ID leave the sort
            // descriptions unchanged.
            Tap(Switch(page, "columnSorting"));
            Tap(Header(grid, "City"));
            Tap(Switch(page, "sorting"));
            Tap(Header(grid, "Order ID"));
            Assert.Equal("FirstName", Assert.Single(grid.SortColumnDescriptions).ColumnName);
        }

        [Fact]
        public void FilteringSampleShowsTheOrdersTheTextMatchesAndNoneForAnUnknownText()
        {
            var (page, grid) = Open("Filtering");
            var orders = ((OrderInfoViewModel)page.Sample.BindingContext).OrdersInfo;
            var filterText = page.Sample.FindByName<SfMaskedEntry>("filterText");

            // With the sample's initial column and condition, lowercase berlin selects exactly the
            // Berlin orders, so matching ignores case.
            filterText.Value = "berlin";
            Assert.Equal(orders.Where(order => order.ShipCity == "Berlin"), Items<OrderInfo>(grid));

            page.Sample.FindByName<SfComboBox>("ColumnsList").SelectedItem = "Country";
            page.Sample.FindByName<SfComboBox>("OptionsList").SelectedItem = "Does Not Equal";
            filterText.Value = "uk";
            Assert.Equal(orders.Where(order => order.ShipCountry != "UK"), Items<OrderInfo>(grid));
            // Changing only the condition re-applies the filter to the text already entered.
            page.Sample.FindByName<SfComboBox>("OptionsList").SelectedItem = "Equals";
            Assert.Equal(orders.Where(order => order.ShipCountry == "UK"), Items<OrderInfo>(grid));
            // Every filtered record has a realized row, so the view and the visible rows agree.
            Assert.Equal(Items<OrderInfo>(grid).Count, RecordRows(grid).Count);

            // An unmatched text empties both the view and the rows, and clearing the text brings
            // back every order.
            filterText.Value = "Atlantis";
            Assert.Empty(grid.View.Records);
            Assert.Empty(RecordRows(grid));
            filterText.Value = string.Empty;
            Assert.Equal(orders.Count, RecordRows(grid).Count);
        }

        [Fact]
        public void GroupingSampleGroupsByCountryThenCityAndCollapsesATappedCaption()
        {
            var (page, grid) = Open("Grouping");
            var orders = ((OrderInfoViewModel)page.Sample.BindingContext).OrdersInfo;

            // Top-level groups are countries in ascending key order, each holding city subgroups.
            var countries = grid.View.TopLevelGroup.Groups;
            Assert.Equal(orders.Select(order => order.ShipCountry).Distinct().Order(), countries.Select(group => group.Key));
            // The first country group is Brazil in this sample's data.
            var brazil = countries[0];
            Assert.Equal(orders.Count(order => order.ShipCountry == "Brazil"), brazil.ItemsCount);
            Assert.All(brazil.Groups, city => Assert.All(city.Records, record => Assert.Equal(city.Key, ((OrderInfo)record.Data).ShipCity)));
            // Captions are found in visual order: the country caption first, then its first city's
            // caption.
            var captions = grid.GetVisualTreeDescendants().OfType<DataGridCaptionSummaryCell>().ToList();
            Assert.Equal($"Country : Brazil - {brazil.ItemsCount} Item(s)", captions[0].Text);
            Assert.Equal($"Ship City : {brazil.Groups[0].Key} - {brazil.Groups[0].ItemsCount} Item(s)", captions[1].Text);

            // Tapping the caption collapses Brazil, which removes only its record rows from the
            // realized rows.
            Tap(captions[0]);
            Assert.Equal(orders.Count - brazil.ItemsCount, RecordRows(grid).Count);
            Assert.DoesNotContain(RecordRows(grid), row => ((OrderInfo)row.RowData).ShipCountry == "Brazil");
        }

        [Fact]
        public void PagingSampleShowsThePageWhoseButtonIsTapped()
        {
            var (page, grid) = Open("Paging");
            var pager = page.Sample.FindByName<SfDataPager>("dataPager");
            // Pages hold 20 orders, so the first page is 1001 to 1020, and the pager shows five
            // numbered buttons.
            Assert.Equal(Enumerable.Range(1001, 20), Items<OrderInfo>(grid).Select(order => order.OrderID));
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, pager.Children.OfType<Button>().Select(button => button.Text));

            ((IButtonController)pager.Children.OfType<Button>().Single(button => button.Text == "3")).SendClicked();
            // Page 3 starts at 1001 + 2 × 20 = 1041.
            Assert.Equal(Enumerable.Range(1041, 20), Items<OrderInfo>(grid).Select(order => order.OrderID));
            Assert.Equal("1041", Cell(RecordRows(grid)[0], 0).Text);

            page.Sample.FindByName<SfComboBox>("comboBox").SelectedItem = "Rectangle";
            Assert.Equal(DataPagerButtonShape.Rectangle, pager.ButtonShape);
        }

        [Fact]
        public void SelectionSampleSelectsTappedRowsByTheChosenMode()
        {
            var (page, grid) = Open("Selection");
            var selected = ((OrderInfoViewModel)page.Sample.BindingContext).DataGridSelectedItems;
            var rows = RecordRows(grid);
            // Multiple mode: each tap toggles its row, whichever cell is tapped, so a second tap
            // on row 1 deselects it.
            Assert.Equal(DataGridSelectionMode.Multiple, grid.SelectionMode);

            Tap(Cell(rows[1], 0));
            Tap(Cell(rows[3], 2));
            Assert.Equal(new[] { rows[1].RowData, rows[3].RowData }, selected);
            Tap(Cell(rows[1], 1));
            Assert.Equal(new[] { rows[3].RowData }, selected);

            // SingleDeselect keeps at most one row. Tapping row 4 replaces row 3, and tapping it
            // again clears the selection.
            page.Sample.FindByName<SfComboBox>("comboBox").SelectedItem = "SingleDeselect";
            Tap(Cell(rows[4], 0));
            Assert.Equal(new[] { rows[4].RowData }, selected);
            // SelectedIndex matches the row's position in RecordRows here.
            Assert.Equal(4, grid.SelectedIndex);
            Tap(Cell(rows[4], 0));
            Assert.Empty(selected);

            // Switching to None clears the existing selection, and later taps select nothing.
            Tap(Cell(rows[2], 0));
            page.Sample.FindByName<SfComboBox>("comboBox").SelectedItem = "None";
            Assert.Empty(selected);
            Tap(Cell(rows[2], 0));
            Assert.Empty(selected);
        }

        [Fact]
        public void SelectionSampleSelectsATappedCellByCell()
        {
            var (page, grid) = Open("Selection");
            var selected = ((OrderInfoViewModel)page.Sample.BindingContext).DataGridSelectedItems;
            var rows = RecordRows(grid);

            // In cell mode, tapping a cell still puts its row's data in the selected items and
            // sets SelectedIndex to that row.
            page.Sample.FindByName<SfComboBox>("selectionUnitComboBox").SelectedItem = "Cell";
            Tap(Cell(rows[2], 1));

            Assert.Equal(DataGridSelectionUnit.Cell, grid.SelectionUnit);
            Assert.Equal(new[] { rows[2].RowData }, selected);
            Assert.Equal(2, grid.SelectedIndex);
        }

        [Fact]
        public void SummariesSampleSumsEachGroupAndTheTable()
        {
            var (page, grid) = Open("Summaries");
            var orders = ((OrderInfoViewModel)page.Sample.BindingContext).OrdersInfo;

            var groupSummaries = grid.GetVisualTreeDescendants().OfType<DataGridGroupSummaryCell>().Select(cell => cell.Text);
            // Group summaries appear in ascending FirstName order, each ending with a space after
            // the currency value.
            Assert.Equal(orders.GroupBy(order => order.FirstName).OrderBy(group => group.Key).Select(group => $"Total Price : {group.Sum(order => order.Price):c} "), groupSummaries);
            var tableSummaries = grid.GetVisualTreeDescendants().OfType<DataGridTableSummaryCell>().Select(cell => cell.Text).ToList();
            // In the first table summary row, only Freight and Price have values, both
            // whole-currency sums: freights are rounded and prices truncated before adding.
            Assert.Equal(new[] { string.Empty, string.Empty, string.Empty, $"Sum: {orders.Sum(order => (int)Math.Round(order.Freight)):C0}", string.Empty, $"Sum: {orders.Sum(order => (int)order.Price):C0}" }, tableSummaries.Take(6));
            // The last table summary cell is the order count.
            Assert.Equal($"Total Order Count: {orders.Count}", tableSummaries.Last());
        }

        [Fact]
        public void StackedHeaderAndStylingSamplesShowTheirHeadersAndTakeTheChosenGridLines()
        {
            var (_, stackedGrid) = Open("StackedHeader");
            // Stacked header cells appear in this visual order.
            Assert.Equal(new[] { "Order Details", "Customer Details", "Shipping Details" }, stackedGrid.GetVisualTreeDescendants().OfType<DataGridStackedHeaderCell>().Select(cell => cell.Text));

            var (page, grid) = Open("Styling");
            // Each combo choice is applied to the grid's property as soon as it is selected.
            page.Sample.FindByName<SfComboBox>("VisibilityComboBox").SelectedItem = "Both";
            page.Sample.FindByName<SfComboBox>("HeaderVisibilityComboBox").SelectedItem = "None";
            Assert.Equal(GridLinesVisibility.Both, grid.GridLinesVisibility);
            Assert.Equal(GridLinesVisibility.None, grid.HeaderGridLinesVisibility);
        }

        [Fact]
        public void ConditionalStylingColoursLowAndHighSales()
        {
            var (_, grid) = Open("ConditionalStyling");

            foreach (var row in RecordRows(grid))
            {
                var sales = (SalesByDate)row.RowData;
                // QS1 below 1500 takes the first colour, 3500 or more takes the second, and
                // anything in between stays transparent. So 1500 exactly is transparent and 3500
                // exactly takes the second colour.
                var expected = sales.QS1 < 1500 ? Color.FromArgb("#FFF9DEDC") : sales.QS1 >= 3500 ? Color.FromArgb("#FFC4EED0") : Colors.Transparent;
                Assert.Equal(expected, ((SolidColorBrush)Cell(row, 1).Background).Color);
            }
        }

        [Fact]
        public void UnboundViewsComputeTheTotalColumnAndTheTotalsRow()
        {
            var (page, grid) = Open("UnboundViews");
            var sales = ((SalesViewModel)page.Sample.BindingContext).DailySalesDetails;

            // The sample preselects the third day's record.
            Assert.Equal(sales[2], grid.SelectedRow);
            // Cell 4 is the unbound total of the three quarters, formatted C0.
            Assert.Equal(sales.Select(sale => (sale.QS1 + sale.QS2 + sale.QS3).ToString("C0")), RecordRows(grid).Select(row => Cell(row, 4).Text));
            var totals = grid.GetVisualTreeDescendants().OfType<DataGridUnboundRowCell>().Select(cell => cell.Text);
            // The unbound totals row holds the label followed by the four column sums, in column
            // order.
            Assert.Equal(new[] { "Total", sales.Sum(sale => sale.QS1).ToString("C0"), sales.Sum(sale => sale.QS2).ToString("C0"), sales.Sum(sale => sale.QS3).ToString("C0"), sales.Sum(sale => sale.QS1 + sale.QS2 + sale.QS3).ToString("C0") }, totals);
        }

        [Fact]
        public void CellAndTemplateViewsBindTheirTemplatesToEachRow()
        {
            var (_, cellGrid) = Open("CellTemplate");
            var employees = Items<Employee>(cellGrid);
            Assert.Equal(10, employees.Count);
            // The template shows both the nickname and the name with a (Name) suffix as separate
            // labels.
            Assert.Contains(employees[0].NickName, RecordRows(cellGrid)[0].GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text));
            Assert.Contains($"{employees[0].Name} (Name)", RecordRows(cellGrid)[0].GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text));

            var (_, grid) = Open("TemplateView");
            var dealers = Items<DealerInfo>(grid);
            // Every record starts expanded, so each dealer gets one details row.
            Assert.All(grid.View.Records, record => Assert.True(record.IsExpanded));
            // Details rows have no RowData and a layout Grid as their first child, which separates
            // them from record rows.
            var details = grid.Children.OfType<DataGridRow>().Where(row => row.RowData == null && row.Children.FirstOrDefault() is Grid).ToList();
            Assert.Equal(dealers.Count, details.Count);
            // The fourth details row shows the fourth dealer's product, so details follow record
            // order.
            Assert.Contains(dealers[3].ElectonicProduct, details[3].GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text));
        }

        [Fact]
        public void MasterDetailsViewShowsATappedOrdersLines()
        {
            var (page, grid) = Open("MasterDetailsView");
            var order = ((DetailsViewViewModel)page.Sample.BindingContext).OrderList[2];

            // Tapping the third row opens its details. Skip(1) passes over the parent, leaving the
            // single child grid.
            Tap(Cell(RecordRows(grid)[2], 0));
            var child = Assert.Single(grid.GetVisualTreeDescendants().OfType<Syncfusion.Maui.DataGrid.SfDataGrid>().Skip(1));
            Assert.Equal(order.OrdersList, child.View.Records.Select(record => record.Data));
            // Child cell 1 shows each line's ProductID.
            Assert.Equal(order.OrdersList.Select(line => line.ProductID.ToString()), RecordRows(child).Select(row => Cell(row, 1).Text));
        }

        [Fact]
        public void LoadMoreAddsTwentyOrdersATapUntilAllAreLoaded()
        {
            var (_, grid) = Open("LoadMore");
            // The load-more button is the grid's only Button child.
            var loadMore = grid.Children.OfType<Button>().Single();
            Assert.Equal(20, RecordRows(grid).Count);

            ((IButtonController)loadMore).SendClicked();
            // One click appends the next twenty orders, keeping ID order.
            Assert.Equal(Enumerable.Range(1001, 40), Items<OrderInfo>(grid).Select(order => order.OrderID));
            // Four more clicks reach 100 rows, after which the command can no longer execute.
            for (var tap = 0; tap < 4; tap++)
            {
                ((IButtonController)loadMore).SendClicked();
            }

            Assert.Equal(100, RecordRows(grid).Count);
            Assert.False(loadMore.Command.CanExecute(null));
        }

        [Fact]
        public void SummaryTextsFormatEachAggregateAndLeaveUnknownNamesAsWritten()
        {
            // {Missing} matches no summary column, so it stays in the output as written, braces
            // included.
            var summary = new DataGridSummaryRow { Title = "{Total} of {Count} - {Missing}" };
            // One DoubleAggregate column serves several aggregates. For freights 10 and 2.5 these
            // are Sum 12.5, Max 10 and Average 6.25.
            summary.SummaryColumns.Add(new DataGridSummaryColumn { Name = "Total", MappingName = "Freight", SummaryType = SummaryType.DoubleAggregate, Format = "{Sum:N1} (max {Max:N1}, avg {Average:N2})" });
            summary.SummaryColumns.Add(new DataGridSummaryColumn { Name = "Count", MappingName = "OrderID", SummaryType = SummaryType.CountAggregate, Format = "{Count}" });
            var orders = new[] { new OrderInfo { OrderID = 1, Freight = 10 }, new OrderInfo { OrderID = 2, Freight = 2.5 } };
            var view = new CollectionViewAdv(orders);
            view.TableSummaryRows.Add(summary);
            // Refresh makes the view build its records and table summaries.
            view.Refresh();

            // The expected numbers use the same N specifiers under the current culture, so the
            // decimal separator matches either way.
            Assert.Equal($"{12.5:N1} (max {10:N1}, avg {6.25:N2}) of 2 - {{Missing}}", SummaryCreator.GetSummaryDisplayTextForRow(view.Records.TableSummaries[0], view, null));
            // A column with no summary column yields an empty string.
            Assert.Equal(string.Empty, SummaryCreator.GetSummaryDisplayText(view.Records.TableSummaries[0], "ShipCity", view));
        }

        [Fact]
        public void GroupsFollowTheirColumnsSortDirectionAndPagesClampToTheLast()
        {
            var orders = new OrderInfoRepository().GetOrderDetails(30);
            var view = new CollectionViewAdv(orders);
            view.GroupDescriptions.Add(new ColumnGroupDescription("ShipCountry"));
            // Groups follow the ShipCountry sort direction, so they come out descending. Within
            // each group, records sort by Freight ascending.
            view.SortDescriptions.Add(new SortDescription("ShipCountry", ListSortDirection.Descending));
            view.SortDescriptions.Add(new SortDescription("Freight", ListSortDirection.Ascending));
            view.Refresh();
            Assert.Equal(orders.Select(order => order.ShipCountry).Distinct().OrderDescending(), view.Groups.Select(group => group.Key));
            Assert.Equal(orders.OrderByDescending(order => order.ShipCountry).ThenBy(order => order.Freight), view.Records.Select(record => record.Data));

            // Seven per page over 30 orders gives pages 0 to 4, and the last page holds 30 − 28 =
            // 2 orders. Asking for page 9 clamps to index 4.
            var paged = new PagedCollectionView(orders, 7);
            paged.MoveToPage(9);
            Assert.Equal(4, paged.PageIndex);
            Assert.Equal(orders.Skip(28), paged.Records.Select(record => record.Data));
            // The internal list keeps all 30 orders in source order, unaffected by paging.
            Assert.Equal(orders, paged.GetInternalList().Cast<OrderInfo>());
        }

        /// <summary>
        /// Starts a host window, opens the sample under DataGrid and returns the page with its grid
        /// named dataGrid.
        /// </summary>
        private static (SamplePage Page, Syncfusion.Maui.DataGrid.SfDataGrid Grid) Open(string sample)
        {
            var page = (SamplePage)HostPlatform.Open(HostPlatform.Start(), "DataGrid", sample);
            return (page, page.Sample.FindByName<Syncfusion.Maui.DataGrid.SfDataGrid>("dataGrid"));
        }

        /// <summary>
        /// Casts each record's data to T in View.Records order, so results reflect sorting,
        /// filtering, grouping and paging.
        /// </summary>
        private static List<T> Items<T>(Syncfusion.Maui.DataGrid.SfDataGrid grid) => grid.View.Records.Select(record => (T)record.Data).ToList();

        /// <summary>
        /// Keeps only realized rows with RowData, which skips rows without data, such as the
        /// details rows the TemplateView test selects.
        /// </summary>
        private static List<DataGridRow> RecordRows(Syncfusion.Maui.DataGrid.SfDataGrid grid) => grid.Children.OfType<DataGridRow>().Where(row => row.RowData != null).ToList();

        /// <summary>
        /// The index is the cell's child position within the row, which the tests use as the column
        /// position.
        /// </summary>
        private static DataGridCell Cell(DataGridRow row, int index) => (DataGridCell)row.Children[index];

        /// <summary>
        /// Single throws unless exactly one header cell has that text.
        /// </summary>
        private static DataGridHeaderCell Header(Syncfusion.Maui.DataGrid.SfDataGrid grid, string text) => grid.GetVisualTreeDescendants().OfType<DataGridHeaderCell>().Single(cell => cell.Text == text);

        private static SfSwitch Switch(SamplePage page, string name) => page.Sample.FindByName<SfSwitch>(name);

        private static void Tap(IView view) => view.SendTap(Point.Zero);
    }
}
