using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Converters;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.TreeView;
using Syncfusion.TreeView.Engine;
namespace SampleBrowser.Maui.TreeView.SfTreeView
{
    public partial class Sorting : SampleView
    {
        public Sorting()
        {
            // Builds the XAML-declared view model, behavior and tree hierarchy; named elements are
            // null before this.
            InitializeComponent();
        }

        /// <summary>
        /// Sorts the files by name through the tree view's sort descriptors: ascending on the first
        /// tap, then the other way round on each tap; the icon shows the direction.
        /// </summary>
        private void OnSortIconTapped(object? sender, TappedEventArgs e)
        {
            var ascending = this.fileMangerViewmodel.SortingOptions != true;
            this.fileMangerViewmodel.SortingOptions = ascending;
            this.treeView.SortDescriptors.Clear();
            this.treeView.SortDescriptors.Add(new SortDescriptor { PropertyName = "FileName", Direction = ascending ? TreeViewSortDirection.Ascending : TreeViewSortDirection.Descending });
        }
    }

}
