/*
 * Drives the TreeView samples through the host and checks the rendered rows against the sample's
 * view model. The rows are the tree's child views, and each row's BindingContext is its
 * TreeViewNode, so Nodes, Shown and Row see only realized, visible rows, in display order. Tests
 * simulate taps, long presses and pointer moves on those rows, then assert on node state,
 * CheckedItems, selection and the underlying FilesInfo collections. Every helper lookup starts
 * from a freshly opened sample, since each test calls Open.
 */
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.TreeView;
using SampleBrowser.Maui.TreeView.SfTreeView;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Inputs;
using Syncfusion.TreeView.Engine;
using Xunit;
using FileItem = SampleBrowser.Maui.TreeView.File;
using Tree = Syncfusion.Maui.TreeView.SfTreeView;

namespace SampleBrowser.Maui.Tests
{
    public class TreeViewTests
    {
        [Fact]
        public void GettingStartedShowsTheRootFolderWithItsFilesAndATapCollapsesAndExpandsIt()
        {
            var (tree, sample) = Open("GettingStarted");
            var root = Folders(sample).Single();

            // The root plus its ten files gives the eleven rows expected after a collapse and
            // re-expand below. Files sit at level 1 under the root at level 0.
            Assert.Equal(new object[] { root }.Concat(root.FilesInfo!), Shown(tree));
            Assert.Equal("Root Folder", Labels(Row(tree, root)).Single());
            Assert.Equal(new[] { 0, 1 }, Nodes(tree).Select(node => node.Level).Distinct());

            // In this sample, a tap anywhere on the row toggles expansion, so the first tap
            // collapses the root and the second restores all 11 rows.
            Row(tree, root).SendTap(new Point(10, 10));
            Assert.Equal(new object[] { root }, Shown(tree));
            Assert.False(Node(tree, root).IsExpanded);

            Row(tree, root).SendTap(new Point(10, 10));
            Assert.Equal(11, Shown(tree).Count());
        }

        [Fact]
        public void TheExpanderPositionComboBoxMovesTheExpanderAfterTheContent()
        {
            var (tree, sample) = Open("GettingStarted");
            var comboBox = sample.FindByName<SfComboBox>("comboBox");

            // With the expander at Start, the content sits in grid column 2. Choosing End moves
            // the content to column 1 and the expander, still Children[0], to column 2.
            Assert.Equal(2, Grid.GetColumn(Content(tree.Children[0])));
            comboBox.SelectedItem = "End";

            Assert.Equal(TreeViewExpanderPosition.End, tree.ExpanderPosition);
            var row = (Grid)tree.Children[0];
            Assert.Equal(1, Grid.GetColumn(Content(row)));
            Assert.Equal(2, Grid.GetColumn((View)row.Children[0]));

            // Selecting index 0 maps back to the Start position, just as the "End" item mapped to
            // End.
            comboBox.SelectedIndex = 0;
            Assert.Equal(TreeViewExpanderPosition.Start, tree.ExpanderPosition);
        }

        [Fact]
        public void UnboundModeShowsItsNodesAndATapOnAContinentCollapsesIt()
        {
            var (tree, _) = Open("UnBoundMode");

            // In unbound mode each row's Content is the node's text itself, so rows are found and
            // compared by plain strings.
            Assert.Equal(28, Shown(tree).Count());
            Assert.Equal(new object[] { "North America", "United States of America", "Cuba", "Mexico", "Africa" }, Shown(tree).Take(5));
            Assert.Equal("Cuba", Labels(Row(tree, "Cuba")).Single());

            Row(tree, "Africa").SendTap(new Point(10, 10));

            // Collapsing Africa hides its three countries, going from 28 to 25 rows, and leaves
            // Asia directly after Africa.
            Assert.Equal(25, Shown(tree).Count());
            Assert.DoesNotContain("Egypt", Shown(tree));
            Assert.Equal(new object[] { "Africa", "Asia" }, Shown(tree).SkipWhile(content => !"Africa".Equals(content)).Take(2));
        }

        [Fact]
        public void LoadOnDemandFetchesANodesChildrenWhenItIsExpandedAndNoneForANodeWithoutAny()
        {
            var (tree, _) = Open("LoadOnDemand");
            var mobiles = Node(tree, "Mobiles");

            Assert.Equal(new[] { "Electronics", "Mobiles", "Laptops", "Cameras", "Fashion" }, Names(tree).Take(5));
            Assert.Equal("Gift Cards", Names(tree).Last());
            // Mobiles reports children but has none built until it is expanded, so the on-demand
            // load runs on expansion.
            Assert.True(mobiles.HasChildNodes);
            Assert.Empty(mobiles.ChildNodes);
            Assert.False(Node(tree, "Laptops").HasChildNodes);
            Assert.False(Node(tree, "Gift Cards").HasChildNodes);
            Assert.Equal("Mobiles", Labels(Row(tree, mobiles.Content)).Single());

            Row(tree, mobiles.Content).SendTap(new Point(10, 10));

            Assert.True(mobiles.IsExpanded);
            // Expanding loads two children and inserts them directly under Mobiles, before
            // Laptops.
            Assert.Equal(new[] { "Mobiles", "Smartphones", "Feature Phones", "Laptops" }, Names(tree).Skip(1).Take(4));

            // Tapping nodes without children neither expands them nor creates child nodes. The row
            // count reaches 16 only through the two loaded phones.
            Row(tree, Node(tree, "Laptops").Content).SendTap(new Point(10, 10));
            Row(tree, Node(tree, "Gift Cards").Content).SendTap(new Point(10, 10));
            Assert.False(Node(tree, "Laptops").IsExpanded);
            Assert.Empty(Node(tree, "Gift Cards").ChildNodes);
            Assert.Equal(16, Shown(tree).Count());

            var smartphones = mobiles.ChildNodes[0];
            Row(tree, mobiles.Content).SendTap(new Point(10, 10));
            Row(tree, mobiles.Content).SendTap(new Point(10, 10));
            // Collapsing and expanding again reuses the same child node instance, so the children
            // are loaded only once.
            Assert.Same(smartphones, mobiles.ChildNodes[0]);
        }

        [Fact]
        public void CheckingANodeChecksItsChildrenAndItsParentFollowsThem()
        {
            var (tree, sample) = Open("Checkboxes");
            var root = Folders(sample).Single();
            var manual = root.FilesInfo![3];

            // A checked root cascades to all ten files, so CheckedItems holds 11 entries and every
            // row's checkbox shows checked.
            CheckBox(tree, root).SendTap(new Point(5, 5));

            Assert.All(Nodes(tree), node => Assert.True(node.IsChecked));
            Assert.Equal(11, tree.CheckedItems.Count);
            Assert.All(tree.Children.Cast<View>(), row => Assert.True(CheckBox(row).IsChecked));

            CheckBox(tree, manual).SendTap(new Point(5, 5));
            CheckBox(tree, manual).SendTap(new Point(5, 5));

            // With one file unchecked the root becomes indeterminate (null) and leaves
            // CheckedItems: 11 minus Manual and the root gives 9.
            Assert.False(Node(tree, manual).IsChecked);
            Assert.Null(Node(tree, root).IsChecked);
            Assert.Null(CheckBox(tree, root).IsChecked);
            Assert.Equal(9, tree.CheckedItems.Count);
            Assert.DoesNotContain(root, tree.CheckedItems);

            CheckBox(tree, manual).SendTap(new Point(5, 5));
            // Re-checking the last unchecked child brings the parent back to checked and into
            // CheckedItems.
            Assert.True(Node(tree, root).IsChecked);
            Assert.Contains(root, tree.CheckedItems);

            // Two taps on the root leave every node unchecked and CheckedItems empty.
            CheckBox(tree, root).SendTap(new Point(5, 5));
            CheckBox(tree, root).SendTap(new Point(5, 5));
            Assert.All(Nodes(tree), node => Assert.False(node.IsChecked));
            Assert.Empty(tree.CheckedItems);
        }

        [Fact]
        public void SortDescriptorsOrderTheFilesTheLastOneDeciding()
        {
            var (tree, sample) = Open("Sorting");
            var files = Folders(sample).Single().FilesInfo!;
            var byName = files.OrderBy(file => file.FileName, StringComparer.CurrentCulture).ToList();

            tree.SortDescriptors.Add(new SortDescriptor { PropertyName = "FileName", Direction = TreeViewSortDirection.Descending });
            // The last sort descriptor added decides the order. The descending one reverses the
            // names, and adding an ascending one afterwards restores the culture-sorted order.
            Assert.Equal(Enumerable.Reverse(byName), Shown(tree).Skip(1));

            tree.SortDescriptors.Add(new SortDescriptor { PropertyName = "FileName" });
            Assert.Equal(byName, Shown(tree).Skip(1));
            // Sorting reorders the root's ChildNodes, but the bound FilesInfo collection keeps its
            // original order, with Test window still first.
            Assert.Equal(byName, Node(tree, files[0]).ParentNode.ChildNodes.Select(node => node.Content));
            Assert.Equal("Test window", files[0].FileName);
        }

        [Fact]
        public void TappingTheSortIconSortsTheFilesByNameAscendingThenDescending()
        {
            var (tree, sample) = Open("Sorting");
            var byName = Folders(sample).Single().FilesInfo!.OrderBy(file => file.FileName, StringComparer.CurrentCulture).ToList();
            var icon = sample.FindByName<View>("iconEffects");

            // Each tap on the icon sorts by name, first ascending and then descending, and the
            // arrow label shows the current direction.
            HostPlatform.Tap(icon);
            Assert.Equal(byName, Shown(tree).Skip(1));
            Assert.Equal("\u2191", sample.FindByName<Label>("sortImageParent").Text);

            HostPlatform.Tap(icon);
            Assert.Equal(Enumerable.Reverse(byName), Shown(tree).Skip(1));
            Assert.Equal("\u2193", sample.FindByName<Label>("sortImageParent").Text);
        }

        [Fact]
        public void ATappedNodeIsSelectedAndInSingleDeselectASecondTapDeselectsIt()
        {
            var (tree, sample) = Open("DragAndDrop");
            var files = Folders(sample).Single().FilesInfo!;

            // A second node's tap replaces the first, so exactly one item is selected. Tapping it
            // again in this sample clears the selection.
            Row(tree, files[0]).SendTap(new Point(10, 10));
            Row(tree, files[3]).SendTap(new Point(10, 10));
            Assert.Same(files[3], tree.SelectedItem);
            Assert.Equal(new object[] { files[3] }, tree.SelectedItems);

            Row(tree, files[3]).SendTap(new Point(10, 10));
            Assert.Null(tree.SelectedItem);
            Assert.Empty(tree.SelectedItems);
        }

        [Fact]
        public void DraggingAFileDropsItAboveBelowOrInsideTheNodeUnderThePointer()
        {
            var (tree, sample) = Open("DragAndDrop");
            var root = Folders(sample).Single();
            var files = root.FilesInfo!;
            var manual = files[3];

            // Row 0 is the root and rows 1 to 10 are the files. This drag ends low on row 10, the
            // last file, so Manual is moved below Word and its old slot closes up.
            Drag(tree, manual, 10, 35);
            Assert.Equal(new[] { "Test window", "Test console", "HotKey", "GIF animator" }, files.Take(4).Select(file => file.FileName));
            Assert.Equal(new[] { "Word", "Manual" }, files.Skip(8).Select(file => file.FileName));

            // A small offset on row 1 drops above the first file, making Manual first.
            Drag(tree, manual, 1, 5);
            Assert.Same(manual, files[0]);

            // Mid-row on the root drops inside it, appending Manual as its last file. Both the
            // rows and the node's parent follow the change.
            Drag(tree, manual, 0, 20);
            Assert.Same(manual, files.Last());
            Assert.Equal(new object[] { root }.Concat(files), Shown(tree));
            Assert.Same(Node(tree, root), Node(tree, manual).ParentNode);
        }

        [Fact]
        public void ADropThatCannotHoldTheNodeLeavesTheTreeAsItIs()
        {
            var (tree, sample) = Open("DragAndDrop");
            var folders = Folders(sample);
            var files = folders.Single().FilesInfo!.ToList();

            // The four drops are: above the root, the folder onto one of its own files, mid-row
            // onto a file, and a row far past the last one. None of them may change the folders,
            // the files or the row count.
            Drag(tree, files[2], 0, 5);
            Drag(tree, folders[0], 3, 20);
            Drag(tree, files[2], 5, 20);
            Drag(tree, files[2], 40, 20);

            Assert.Single(folders);
            Assert.Equal(files, folders[0].FilesInfo!);
            Assert.Equal(11, Shown(tree).Count());
        }

        [Fact]
        public void ChangesOfTheBoundItemsAddAndRemoveNodesAndANewChildTakesItsCheckedParentsState()
        {
            var (tree, sample) = Open("Checkboxes");
            var root = Folders(sample).Single();
            var added = new FileItem { FileName = "Notes" };
            // Checking the root first lets the new file inherit the checked state when it is
            // added.
            CheckBox(tree, root).SendTap(new Point(5, 5));

            // Adding to the bound collection appends a level-1 row at the end, already checked and
            // in CheckedItems.
            root.FilesInfo!.Add(added);
            Assert.Same(added, Shown(tree).Last());
            Assert.Equal(1, Node(tree, added).Level);
            Assert.True(Node(tree, added).IsChecked);
            Assert.Contains(added, tree.CheckedItems);

            root.FilesInfo.Remove(added);
            Assert.DoesNotContain(added, Shown(tree));
            Assert.DoesNotContain(added, tree.CheckedItems);

            var first = root.FilesInfo[0];
            // Removing a checked file drops it from CheckedItems, leaving the root and nine files,
            // which makes 10.
            root.FilesInfo.RemoveAt(0);
            Assert.DoesNotContain(first, tree.CheckedItems);
            Assert.Equal(10, tree.CheckedItems.Count);
        }

        [Fact]
        public void CheckedItemsSetFromOutsideCheckTheirNodes()
        {
            var (tree, sample) = Open("Checkboxes");
            var root = Folders(sample).Single();

            // Adding a file to CheckedItems checks its node and makes the root indeterminate.
            tree.CheckedItems.Add(root.FilesInfo![0]);
            Assert.True(Node(tree, root.FilesInfo[0]).IsChecked);
            Assert.Null(Node(tree, root).IsChecked);

            // Replacing the whole collection is also observed. Setting it to just the root
            // cascades to every node and fills it to 11 entries.
            tree.CheckedItems = new System.Collections.ObjectModel.ObservableCollection<object> { root };
            Assert.All(Nodes(tree), node => Assert.True(node.IsChecked));
            Assert.Equal(11, tree.CheckedItems.Count);

            tree.CheckedItems.Clear();
            Assert.All(Nodes(tree), node => Assert.False(node.IsChecked));
        }

        [Fact]
        public void InTheDefaultCheckBoxModeANodeIsCheckedAlone()
        {
            var (tree, sample) = Open("Checkboxes");
            var root = Folders(sample).Single();
            // In Default mode checking does not cascade, so only the root ends up checked.
            tree.CheckBoxMode = TreeNodeCheckBoxMode.Default;

            CheckBox(tree, root).SendTap(new Point(5, 5));

            Assert.Equal(new object[] { root }, tree.CheckedItems);
            Assert.All(Nodes(tree).Skip(1), node => Assert.False(node.IsChecked));
        }

        [Fact]
        public void WhereTheExpanderIsTheTargetOnlyATapOnTheExpanderCollapses()
        {
            var (tree, sample) = Open("Checkboxes");
            var root = Folders(sample).Single();

            // In this sample a tap on the row body leaves the tree expanded; only the expander
            // view, the row grid's first child, collapses it.
            Row(tree, root).SendTap(new Point(10, 10));
            Assert.Equal(11, Shown(tree).Count());

            ((View)((Grid)Row(tree, root)).Children[0]).SendTap(new Point(5, 5));
            Assert.Single(Shown(tree));
        }

        [Fact]
        public void ACollapsedFolderHasItsFilesBuiltAndFollowsAReplacedFileList()
        {
            var (tree, sample) = Open("GettingStarted");
            var root = Folders(sample).Single();
            // With AutoExpandMode None, only the root row is shown, yet its ten child nodes are
            // already built.
            tree.AutoExpandMode = TreeViewAutoExpandMode.None;

            Assert.Equal(new object[] { root }, Shown(tree));
            Assert.Equal(10, Node(tree, root).ChildNodes.Count);

            // Assigning a new FilesInfo collection rebuilds the child nodes from it, and expanding
            // then shows the single new file.
            root.FilesInfo = new System.Collections.ObjectModel.ObservableCollection<FileItem> { new() { FileName = "Only" } };
            Assert.Single(Node(tree, root).ChildNodes);
            Row(tree, root).SendTap(new Point(10, 10));
            Assert.Equal(new object[] { root, root.FilesInfo[0] }, Shown(tree));
        }

        private static (Tree Tree, SampleView Sample) Open(string sample)
        {
            var window = HostPlatform.Start();
            // Returns the sample view as well because its BindingContext, the
            // FileManagerViewModel, holds the folders the tree is bound to.
            var view = Assert.IsType<SamplePage>(HostPlatform.Open(window, "TreeView", sample)).Sample;
            return (view.FindByName<Tree>("treeView"), view);
        }

        private static IList<Folder> Folders(SampleView sample) => ((FileManagerViewModel)sample.BindingContext).Folders!;

        /// <summary>
        /// Reads only the realized rows, so nodes under collapsed parents never appear here.
        /// </summary>
        private static IEnumerable<TreeViewNode> Nodes(Tree tree) => tree.Children.Cast<View>().Select(row => (TreeViewNode)row.BindingContext);

        /// <summary>
        /// Materialized into a list so each assertion sees a snapshot taken at that moment.
        /// </summary>
        private static IEnumerable<object> Shown(Tree tree) => Nodes(tree).Select(node => node.Content).ToList();

        /// <summary>
        /// Only valid for the load-on-demand sample, whose contents are LoadOnDemandDemoModel
        /// items.
        /// </summary>
        private static IEnumerable<string?> Names(Tree tree) => Shown(tree).Cast<LoadOnDemandDemoModel>().Select(item => item.ItemName);

        /// <summary>
        /// A node matches when its content equals the argument or, for a string argument, when its
        /// LoadOnDemandDemoModel ItemName does. SingleOrDefault throws on duplicates, and a missing
        /// row becomes an error that names the content.
        /// </summary>
        private static TreeViewNode Node(Tree tree, object content) =>
            Nodes(tree).SingleOrDefault(node => Equals(node.Content, content) || (content is string name && (node.Content as LoadOnDemandDemoModel)?.ItemName == name))
            ?? throw new InvalidOperationException($"No row shows {content}.");

        /// <summary>
        /// Matches by Equals on content, which for unbound rows is a string comparison. Exactly one
        /// row must match.
        /// </summary>
        private static View Row(Tree tree, object content) => tree.Children.Cast<View>().Single(row => Equals(((TreeViewNode)row.BindingContext).Content, content));

        /// <summary>
        /// The content is the row grid's second child. The expander-position test relies on this
        /// and on the expander being the first child.
        /// </summary>
        private static View Content(IView row) => (View)((Grid)row).Children[1];

        /// <summary>
        /// Empty texts are skipped so that blank placeholder labels don't count.
        /// </summary>
        private static IEnumerable<string> Labels(View row) => row.GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text).Where(text => !string.IsNullOrEmpty(text));

        private static SfCheckBox CheckBox(View row) => row.GetVisualTreeDescendants().OfType<SfCheckBox>().Single();

        private static SfCheckBox CheckBox(Tree tree, object content) => CheckBox(Row(tree, content));

        /// <summary>
        /// A long press starts the drag. The pointer is then moved to an x of 50 and a y of row ×
        /// ItemHeight plus offset inside the tree, so the offset picks the position within that row
        /// before release.
        /// </summary>
        private static void Drag(Tree tree, object content, int row, double offset)
        {
            Row(tree, content).SendLongPress(new Point(10, 10));
            var point = new Point(50, (row * tree.ItemHeight) + offset);
            tree.SendTouch(PointerActions.Moved, point);
            tree.SendTouch(PointerActions.Released, point);
        }
    }
}
