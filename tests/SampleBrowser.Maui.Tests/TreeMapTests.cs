/*
 * Drives the TreeMap samples through the host: each test opens a sample in a fresh window, finds
 * the SfTreeMap by name and inspects its laid-out visual tree. Items are located by the label that
 * shows their text, and bounds, brushes and selection state are read from the view that holds that
 * label. Taps and option changes go through the sample's own controls or the tree map's
 * properties. HostPlatform.Layout must run after each change before bounds or colors are read.
 */
using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.TreeMap.SfTreeMap;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.TreeMap;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    public class TreeMapTests
    {
        [Fact]
        public void GroupLevelGroupsTheCountriesByContinentEachInAnAreaOfItsPopulation()
        {
            var (_, treeMap) = Open("GroupLevel");

            var northAmerica = ItemView(treeMap, "North America").Bounds;
            var unitedStates = ItemView(treeMap, "United States").Bounds;
            var mexico = ItemView(treeMap, "Mexico").Bounds;
            var brazil = ItemView(treeMap, "Brazil").Bounds;
            Assert.True(northAmerica.Contains(unitedStates) && northAmerica.Contains(mexico));
            Assert.False(northAmerica.IntersectsWith(brazil));
            // Item areas must keep the ratio of the two values within 10%: 339996563 / 128455567
            // is about 2.65, so the United States area must be 2.38 to 2.91 times Mexico's.
            Assert.InRange(Area(unitedStates) / Area(mexico), 339996563 / 128455567d * 0.9, 339996563 / 128455567d * 1.1);
            // ItemLabels counts every label whose parent is a Border, so this total includes the
            // group items as well as the leaves; the drill-down test shows the two top-level
            // groups.
            Assert.Equal(23 + 2, ItemLabels(treeMap).Length);
        }

        [Fact]
        public void TheLegendListsTheRangesAndAColorOptionRecolorsThemAndTheCountries()
        {
            var (window, treeMap) = Open("GroupLevel");
            var legend = treeMap.GetVisualTreeDescendants().OfType<Syncfusion.Maui.Core.LegendLayout>().Single();
            Assert.Equal(new[] { "50M - 1B", "10M - 50M", "0.1M - 10M" }, legend.GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text));

            var colors = Sample(treeMap).FindByName<SfSegmentedControl>("segmentedControlColorOption");
            // The x offset places the tap past the first segment, and the SelectedIndex assertion
            // below confirms that it landed in the second one.
            colors.SendTap(new Point(36 + 10, 10));
            HostPlatform.Layout(window);

            Assert.Equal(1, colors.SelectedIndex);
            // The largest and smallest countries take the darkest and lightest of the new colors,
            // which are also the three legend icons checked below, in order.
            Assert.Equal(Color.FromArgb("#1F5E9C"), ((SolidColorBrush)ItemView(treeMap, "United States").Background).Color);
            Assert.Equal(Color.FromArgb("#6BA3D9"), ((SolidColorBrush)ItemView(treeMap, "Jamaica").Background).Color);
            // The legend is looked up again after the layout instead of reusing the earlier
            // reference.
            var icons = treeMap.GetVisualTreeDescendants().OfType<Syncfusion.Maui.Core.LegendLayout>().Single().GetVisualTreeDescendants().OfType<BoxView>();
            Assert.Equal(new[] { "#1F5E9C", "#3C7FC0", "#6BA3D9" }, icons.Select(icon => ((SolidColorBrush)icon.Background).Color.ToArgbHex()));
        }

        [Fact]
        public void WithoutGroupingShowsTheCountriesOnTheirOwn()
        {
            var (window, treeMap) = Open("GroupLevel");

            // Tapping the ungrouped option must clear the grouped radio button, empty Levels and
            // remove the continent labels. Brazil then outranks Mexico by area directly, with no
            // continent boxes around them.
            Sample(treeMap).FindByName<SfRadioButton>("optionButton").SendTap(Point.Zero);
            HostPlatform.Layout(window);

            Assert.False(Sample(treeMap).FindByName<SfRadioButton>("groupOptionButton").IsChecked);
            Assert.Empty(treeMap.Levels);
            Assert.DoesNotContain(treeMap.GetVisualTreeDescendants().OfType<Label>(), label => label.Text == "North America");
            Assert.True(Area(ItemView(treeMap, "Brazil").Bounds) > Area(ItemView(treeMap, "Mexico").Bounds));
        }

        [Fact]
        public void TappingACountrySelectsItRaisesSelectionChangedAndShowsItsTooltip()
        {
            var (_, treeMap) = Open("GroupLevel");
            var changes = 0;
            // Counts every SelectionChanged raised from here on.
            treeMap.SelectionChanged += (sender, e) => changes++;

            Tap(treeMap, "Canada");

            var selected = Assert.Single(treeMap.SelectedItems);
            Assert.Equal("Canada", ((PopulationDetail)selected.Item!).Country);
            Assert.True(selected.IsSelected);
            Assert.Equal(1, changes);
            // The selected item's Border uses the tree map's SelectedItemStroke instance itself,
            // so the identity check proves the selection styling is applied.
            Assert.Same(treeMap.SelectedItemStroke, ((Border)ItemView(treeMap, "Canada")).Stroke);
            var tooltip = treeMap.GetVisualTreeDescendants().OfType<SfTooltip>().Single();
            Assert.True(tooltip.IsVisible);
            Assert.Equal("Canada : 38781291", ((Label)tooltip.Content).Text);

            Tap(treeMap, "Brazil");

            Assert.Equal("Brazil", ((PopulationDetail)Assert.Single(treeMap.SelectedItems).Item!).Country);
            // The count goes from 1 to 3, so in single mode, moving the selection to Brazil raises
            // two events. Canada's stroke is replaced at the same time.
            Assert.Equal(3, changes);
            Assert.NotSame(treeMap.SelectedItemStroke, ((Border)ItemView(treeMap, "Canada")).Stroke);
        }

        [Fact]
        public void MultipleSelectionTogglesEachTappedItemAndNoneClearsTheSelection()
        {
            var (_, treeMap) = Open("GroupLevel");
            treeMap.SelectionMode = Syncfusion.Maui.TreeMap.SelectionMode.Multiple;

            Tap(treeMap, "Canada");
            Tap(treeMap, "Peru");
            // In Multiple mode a second tap toggles an item off, so only Peru stays selected.
            Tap(treeMap, "Canada");

            Assert.Equal("Peru", ((PopulationDetail)Assert.Single(treeMap.SelectedItems).Item!).Country);

            // Changing the mode to None clears the existing selection, and later taps select
            // nothing.
            treeMap.SelectionMode = Syncfusion.Maui.TreeMap.SelectionMode.None;
            Assert.Empty(treeMap.SelectedItems);
            Tap(treeMap, "Peru");
            Assert.Empty(treeMap.SelectedItems);
        }

        [Fact]
        public void DrillingDownShowsAContinentsCountriesAndTheHeaderGoesBackUp()
        {
            var (window, treeMap) = Open("GroupLevel");
            // Drill-down only takes effect after a layout, after which only the top-level group
            // labels are shown.
            treeMap.EnableDrillDown = true;
            HostPlatform.Layout(window);
            Assert.Equal(new[] { "North America", "South America" }, ItemLabels(treeMap));

            Tap(treeMap, "South America");
            HostPlatform.Layout(window);

            // After the tap, only South America's countries remain. The tap drills down without
            // selecting anything, and the header shows the path from the level name.
            Assert.Equal(10, ItemLabels(treeMap).Length);
            Assert.Contains("Uruguay", ItemLabels(treeMap));
            Assert.Empty(treeMap.SelectedItems);
            var header = HeaderLabels(treeMap);
            Assert.Equal(new[] { "Continent", "South America" }, header.Select(label => label.Text));

            // Tapping the first header label returns to the top level, and the header shrinks back
            // to that single label.
            header[0].SendTap(Point.Zero);
            HostPlatform.Layout(window);

            Assert.Equal(new[] { "North America", "South America" }, ItemLabels(treeMap));
            Assert.Equal(new[] { "Continent" }, HeaderLabels(treeMap).Select(label => label.Text));
        }

        [Fact]
        public void EachLayoutTypeArrangesTheSportsAsItsNameSays()
        {
            var (window, treeMap) = Open("Customization");
            // The rendered page text shows each sport with its value, for example Swimming-16.
            // That is where the expected ratio 16/13 between the first two items comes from.
            Assert.Contains("Swimming-16", PageText.Render(HostPlatform.CurrentPage(window)));

            treeMap.LayoutType = LayoutType.SliceAndDiceHorizontal;
            HostPlatform.Layout(window);
            var slices = SportViews(treeMap);
            // Horizontal slicing puts every item on one row. Widths follow the values within 5%,
            // and each item ends at or before the next one's left edge.
            Assert.All(slices, view => Assert.Equal(slices[0].Y, view.Y));
            Assert.InRange(slices[0].Width / slices[1].Width, 16 / 13d * 0.95, 16 / 13d * 1.05);
            Assert.True(slices.Zip(slices.Skip(1)).All(pair => pair.First.Right <= pair.Second.Left));

            treeMap.LayoutType = LayoutType.SliceAndDiceVertical;
            HostPlatform.Layout(window);
            // Compared against the horizontal run's first X: vertical slicing stacks every item in
            // one column starting at that same left edge.
            Assert.All(SportViews(treeMap), view => Assert.Equal(slices[0].X, view.X));

            treeMap.LayoutType = LayoutType.SliceAndDiceAuto;
            HostPlatform.Layout(window);
            // For this sample's size and data, Auto lays the items out with the same Y positions
            // as the horizontal slices.
            Assert.Equal(slices.Select(view => view.Y), SportViews(treeMap).Select(view => view.Y));

            treeMap.LayoutType = LayoutType.Squarified;
            HostPlatform.Layout(window);
            var squares = SportViews(treeMap);
            // Aspect is at least 1 and equals 1 for a square. Squarified layout must keep its
            // worst aspect below the slices' worst, while its areas keep the 16/13 ratio within
            // 10%.
            Assert.True(squares.Max(Aspect) < slices.Max(Aspect));
            Assert.InRange(Area(squares[0]) / Area(squares[1]), 16 / 13d * 0.9, 16 / 13d * 1.1);
        }

        [Fact]
        public void RangeAndDesaturationBrushesColorItemsByTheirValue()
        {
            var (window, treeMap) = Open("GroupLevel");
            // Switches to ungrouped mode; the layout below applies it together with the brush
            // change.
            Sample(treeMap).FindByName<SfRadioButton>("optionButton").SendTap(Point.Zero);
            var ranges = (TreeMapRangeBrushSettings)treeMap.LeafItemBrushSettings;
            // With the third range brush removed, no range covers Jamaica's value, so its item is
            // drawn Transparent.
            ranges.RangeBrushes.RemoveAt(2);
            HostPlatform.Layout(window);
            Assert.Equal(Colors.Transparent, ((SolidColorBrush)ItemView(treeMap, "Jamaica").Background).Color);

            // A desaturation brush maps values onto an alpha between From and To. The largest
            // country gets alpha 1, the smallest gets 0.2, and the legend shows no range labels.
            treeMap.LeafItemBrushSettings = new TreeMapDesaturationBrushSettings { Brush = Brush.Red, From = 1, To = 0.2 };
            HostPlatform.Layout(window);

            Assert.Equal(1, ((SolidColorBrush)ItemView(treeMap, "United States").Background).Color.Alpha, 3);
            Assert.Equal(0.2, ((SolidColorBrush)ItemView(treeMap, "Jamaica").Background).Color.Alpha, 3);
            Assert.Empty(treeMap.GetVisualTreeDescendants().OfType<Syncfusion.Maui.Core.LegendLayout>().Single().GetVisualTreeDescendants().OfType<Label>());
        }

        /// <summary>
        /// Each call starts a new window. Window and app state are process-wide, which is why the
        /// assembly runs its tests one at a time.
        /// </summary>
        private static (Window Window, SfTreeMap TreeMap) Open(string sample)
        {
            var window = HostPlatform.Start();
            var page = Assert.IsType<SamplePage>(HostPlatform.Open(window, "TreeMap", sample));
            HostPlatform.Layout(window);
            return (window, page.Sample.FindByName<SfTreeMap>("treeMap"));
        }

        /// <summary>
        /// Walks up the Parent chain to the GroupLevel sample view. Only used with that sample;
        /// without such an ancestor the loop would reach null and throw.
        /// </summary>
        private static Element Sample(SfTreeMap treeMap)
        {
            Element element = treeMap;
            while (element is not GroupLevel)
            {
                element = element.Parent;
            }

            return element;
        }

        private static View ItemView(SfTreeMap treeMap, string text)
        {
            // Takes the first label with that exact text, so duplicate texts resolve to the
            // earliest in tree order. First throws when none is shown.
            return (View)treeMap.GetVisualTreeDescendants().OfType<Label>().First(label => label.Text == text).Parent;
        }

        private static string[] ItemLabels(SfTreeMap treeMap)
        {
            return treeMap.GetVisualTreeDescendants().OfType<Label>().Where(label => label.Parent is Border).Select(label => label.Text).ToArray();
        }

        private static Label[] HeaderLabels(SfTreeMap treeMap)
        {
            // Header labels are found by the runtime type name of their grandparent, compared as a
            // string.
            return treeMap.GetVisualTreeDescendants().OfType<Label>().Where(label => label.Parent?.Parent?.GetType().Name == "DrillDownHeaderLayout").ToArray();
        }

        private static Rect[] SportViews(SfTreeMap treeMap)
        {
            // Returns every Border's bounds in visual-tree order, which the layout tests treat as
            // the items' data order.
            return treeMap.GetVisualTreeDescendants().OfType<Border>().Select(view => view.Bounds).ToArray();
        }

        private static void Tap(SfTreeMap treeMap, string text)
        {
            // Bounds are relative to the item's parent, so the tap is sent to the parent at the
            // item's center.
            var view = ItemView(treeMap, text);
            ((View)view.Parent).SendTap(view.Bounds.Center);
        }

        private static double Area(Rect rect) => rect.Width * rect.Height;

        private static double Aspect(Rect rect) => Math.Max(rect.Width / rect.Height, rect.Height / rect.Width);
    }
}
