using System.Collections.ObjectModel;
using System.Windows.Input;
using Syncfusion.TreeView.Engine;

namespace SampleBrowser.Maui.TreeView.SfTreeView
{
    /// <summary>
    /// View model of the load-on-demand sample: the top-level menu items, and the command that
    /// fetches an item's sub-items when its node is expanded.
    /// </summary>
    public class LoadOnDemandDemoViewModel
    {
        /// <summary>
        /// Every item of the menu, which the command fetches sub-items from.
        /// </summary>
        private readonly List<LoadOnDemandDemoModel> menuItems = new List<LoadOnDemandDemoModel>
        {
            new() { ID = 1, ItemName = "Electronics" },
            new() { ID = 11, ParentID = 1, ItemName = "Mobiles" },
            new() { ID = 111, ParentID = 11, ItemName = "Smartphones" },
            new() { ID = 112, ParentID = 11, ItemName = "Feature Phones" },
            new() { ID = 12, ParentID = 1, ItemName = "Laptops" },
            new() { ID = 13, ParentID = 1, ItemName = "Cameras" },
            new() { ID = 131, ParentID = 13, ItemName = "DSLR" },
            new() { ID = 132, ParentID = 13, ItemName = "Mirrorless" },
            new() { ID = 2, ItemName = "Fashion" },
            new() { ID = 21, ParentID = 2, ItemName = "Men" },
            new() { ID = 211, ParentID = 21, ItemName = "Shirts" },
            new() { ID = 212, ParentID = 21, ItemName = "Shoes" },
            new() { ID = 22, ParentID = 2, ItemName = "Women" },
            new() { ID = 221, ParentID = 22, ItemName = "Dresses" },
            new() { ID = 222, ParentID = 22, ItemName = "Handbags" },
            new() { ID = 3, ItemName = "Home & Kitchen" },
            new() { ID = 31, ParentID = 3, ItemName = "Furniture" },
            new() { ID = 32, ParentID = 3, ItemName = "Cookware" },
            new() { ID = 4, ItemName = "Books" },
            new() { ID = 41, ParentID = 4, ItemName = "Fiction" },
            new() { ID = 42, ParentID = 4, ItemName = "Non-fiction" },
            new() { ID = 5, ItemName = "Gift Cards" },
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadOnDemandDemoViewModel"/> class.
        /// </summary>
        public LoadOnDemandDemoViewModel()
        {
            this.Menu = new ObservableCollection<LoadOnDemandDemoModel>(this.GetSubItems(0));
            this.TreeViewOnDemandCommand = new TreeViewCommand(this.ExecuteOnDemandLoading, this.CanExecuteOnDemandLoading);
        }

        /// <summary>
        /// Gets or sets the top-level menu items.
        /// </summary>
        public ObservableCollection<LoadOnDemandDemoModel> Menu { get; set; }

        /// <summary>
        /// Gets or sets the command that loads a node's sub-items; its parameter is the node.
        /// </summary>
        public ICommand TreeViewOnDemandCommand { get; set; }

        /// <summary>
        /// A node can load sub-items when its item has any, so that a node without any shows no expander.
        /// </summary>
        private bool CanExecuteOnDemandLoading(object? parameter)
        {
            return parameter is TreeViewNode { Content: LoadOnDemandDemoModel item } && this.GetSubItems(item.ID).Any();
        }

        /// <summary>
        /// Fetches the node's sub-items, makes them its child nodes and expands it.
        /// </summary>
        private void ExecuteOnDemandLoading(object? parameter)
        {
            if (parameter is not TreeViewNode { Content: LoadOnDemandDemoModel item } node)
            {
                return;
            }

            var subItems = this.GetSubItems(item.ID);
            node.PopulateChildNodes(subItems);
            if (subItems.Count > 0)
            {
                node.IsExpanded = true;
            }
        }

        private List<LoadOnDemandDemoModel> GetSubItems(int parentID)
        {
            return this.menuItems.Where(menuItem => menuItem.ParentID == parentID).ToList();
        }
    }
}
