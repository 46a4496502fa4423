using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// What a collection view reads from the tree view that shows its nodes, and how it tells the
    /// tree view that the shown nodes changed.
    /// </summary>
    internal interface ITreeCollectionView
    {
        /// <summary>Gets the data items of the root nodes.</summary>
        object ItemsSource { get; }

        /// <summary>Gets the name of the property that holds a data item's child items.</summary>
        string ChildPropertyName { get; }

        /// <summary>Gets the child property names by data item type.</summary>
        ObservableCollection<HierarchyPropertyDescriptor> HierarchyPropertyDescriptors { get; }

        /// <summary>Gets how checking a node affects the other nodes.</summary>
        TreeNodeCheckBoxMode CheckBoxMode { get; }

        /// <summary>Gets when child nodes are created.</summary>
        TreeNodePopulationMode NodePopulationMode { get; }

        /// <summary>Gets which nodes are expanded when the tree is built.</summary>
        TreeViewAutoExpandMode AutoExpandMode { get; }

        /// <summary>Gets the command that loads a node's child items when it is expanded.</summary>
        ICommand LoadOnDemandCommand { get; }

        /// <summary>Shows the nodes again after nodes were added, removed, expanded or collapsed.</summary>
        void RefreshView();
    }

    /// <summary>
    /// Asks a collection view for the child items of a node, or for the root items when there is
    /// no parent node.
    /// </summary>
    internal class TreeViewRequestTreeItemsEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewRequestTreeItemsEventArgs"/> class.
        /// </summary>
        /// <param name="parentNode">The node whose child items are asked for; null for the root items.</param>
        public TreeViewRequestTreeItemsEventArgs(TreeViewNode parentNode)
        {
            this.ParentNode = parentNode;
            this.ParentItem = parentNode?.Content;
        }

        /// <summary>Gets the node whose child items are asked for; null for the root items.</summary>
        public TreeViewNode ParentNode { get; }

        /// <summary>Gets the parent node's data item; null for the root items.</summary>
        public object ParentItem { get; }

        /// <summary>Gets or sets the child items found.</summary>
        public IEnumerable ChildItems { get; set; }

        /// <summary>Gets a value indicating whether child nodes can be added: the parent has none yet.</summary>
        public bool CanAddChildNode
        {
            get { return this.ParentNode == null || this.ParentNode.ChildNodes.Count == 0; }
        }
    }

    /// <summary>
    /// Builds and keeps the nodes that a tree view shows: it creates them, expands them, keeps them
    /// following their data items, and keeps their checked states consistent.
    /// </summary>
    internal abstract class TreeCollectionView : IDisposable
    {
        #region Fields

        /// <summary>
        /// The tree view that shows the nodes.
        /// </summary>
        protected ITreeCollectionView treeView;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the root nodes, building them first when needed.
        /// </summary>
        internal TreeViewNodeCollection Nodes
        {
            get { return this.GetNodes(); }
        }

        /// <summary>
        /// Gets the root nodes as they are, built or not.
        /// </summary>
        internal TreeViewNodeCollection RootNode
        {
            get { return this.NodeCollection; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a node's checked-state change is kept from
        /// starting a cascade, while the view sets states itself.
        /// </summary>
        internal bool SuspendPropertyChangeProcess { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a change of the checked items is kept from
        /// reaching the nodes, while the view edits them itself.
        /// </summary>
        internal bool SuspendCheckedItemsChangeProcess { get; set; }

        /// <summary>
        /// Gets or sets the root nodes.
        /// </summary>
        protected TreeViewNodeCollection NodeCollection { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Asks for the child items of a node, or for the root items, and builds their nodes.
        /// </summary>
        /// <param name="e">The request.</param>
        internal virtual void RequestTreeItems(TreeViewRequestTreeItemsEventArgs e)
        {
        }

        /// <summary>
        /// Asks for the child items of a node.
        /// </summary>
        /// <param name="node">The node.</param>
        internal void RequestTreeItems(TreeViewNode node)
        {
            this.RequestTreeItems(new TreeViewRequestTreeItemsEventArgs(node));
        }

        /// <summary>
        /// Asks for the child items of each of the nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        internal void RequestTreeItems(TreeViewNodeCollection nodes)
        {
            foreach (var node in nodes.ToList())
            {
                this.RequestTreeItems(node);
            }
        }

        /// <summary>
        /// Expands a node that has child nodes. A node whose children are not loaded yet is handed
        /// to the load-on-demand command, which loads and expands it.
        /// </summary>
        /// <param name="node">The node.</param>
        internal void ExpandNode(TreeViewNode node)
        {
            if (node.IsExpanded || !node.HasChildNodes)
            {
                return;
            }

            var command = this.treeView?.LoadOnDemandCommand;
            if (command != null && node.ChildNodes.Count == 0)
            {
                if (command.CanExecute(node))
                {
                    command.Execute(node);
                }

                return;
            }

            node.IsExpanded = true;
        }

        /// <summary>
        /// Expands the root nodes and, below them, the given number of levels; -1 expands every level.
        /// </summary>
        /// <param name="level">The levels below the roots to expand.</param>
        internal void ExpandNodes(int level)
        {
            this.ExpandNodes(this.Nodes, level);
        }

        /// <summary>
        /// Gets a value indicating whether all the node's ancestors are expanded.
        /// </summary>
        internal bool IsNodeVisible(TreeViewNode node)
        {
            for (var parentNode = node.ParentNode; parentNode != null; parentNode = parentNode.ParentNode)
            {
                if (!parentNode.IsExpanded)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tells the tree view that a shown node's child nodes were built again.
        /// </summary>
        internal void ChildItemsSourceChanged(TreeViewNode node, int previousCount, int newCount, PropertyChangedEventArgs e)
        {
            this.treeView?.RefreshView();
        }

        /// <summary>
        /// Handles a property change of a node: expanding builds the next level of nodes, and a
        /// check starts the cascade that the check box mode asks for.
        /// </summary>
        internal virtual void Nodes_PropertyChanged(TreeViewNode node, PropertyChangeNotificationSource source, PropertyChangedEventArgs e)
        {
            if (source != PropertyChangeNotificationSource.Structure)
            {
                return;
            }

            if (e.PropertyName == nameof(TreeViewNode.IsExpanded))
            {
                if (node.IsExpanded)
                {
                    this.RequestTreeItems(node);
                    this.RequestTreeItems(node.ChildNodes);
                }

                for (var expandedNode = node; expandedNode != null; expandedNode = expandedNode.ParentNode)
                {
                    expandedNode.SetDirty();
                }

                this.treeView?.RefreshView();
            }
            else if (e.PropertyName == nameof(TreeViewNode.IsChecked) && !this.SuspendPropertyChangeProcess)
            {
                this.SuspendPropertyChangeProcess = true;
                this.UpdateCheckedItems(node);
                if (this.treeView?.CheckBoxMode == TreeNodeCheckBoxMode.Recursive)
                {
                    this.UpdateChildNodes(node, node.IsChecked, true);
                    this.UpdateParentNodesBasedonChildIsCheckedChanged(node, node.IsChecked, true);
                }

                this.SuspendPropertyChangeProcess = false;
            }
        }

        /// <summary>
        /// Follows a change of the data items behind a node collection: nodes are created for added
        /// items and dropped for removed ones.
        /// </summary>
        /// <param name="sender">The node collection.</param>
        /// <param name="e">The change of its data items.</param>
        internal void Nodes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var nodes = (TreeViewNodeCollection)sender;
            var parentNode = nodes.ParentNode;
            var level = parentNode == null ? 0 : parentNode.Level + 1;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        var index = e.NewStartingIndex < 0 ? nodes.Count : Math.Min(e.NewStartingIndex + i, nodes.Count);
                        var node = this.CreateTreeNode(e.NewItems[i], level, false, parentNode, index);
                        nodes.Insert(index, node);
                        this.RequestTreeItems(node);
                        this.ProcessIsCheckedOnNodeCollectionChanged(e.Action, node, null);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems)
                    {
                        var node = nodes.FirstOrDefault(childNode => Equals(childNode.Content, item));
                        if (node != null)
                        {
                            nodes.Remove(node);
                            this.ProcessIsCheckedOnNodeCollectionChanged(e.Action, null, node);
                            node.Dispose();
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        var oldNode = nodes.FirstOrDefault(childNode => Equals(childNode.Content, e.OldItems[i]));
                        if (oldNode != null)
                        {
                            var index = nodes.IndexOf(oldNode);
                            var node = this.CreateTreeNode(e.NewItems[i], level, false, parentNode, index);
                            nodes[index] = node;
                            this.RequestTreeItems(node);
                            this.ProcessIsCheckedOnNodeCollectionChanged(e.Action, node, oldNode);
                            oldNode.Dispose();
                        }
                    }

                    break;
                default:
                    var items = nodes.ChildItems;
                    nodes.Dispose();
                    nodes.Clear();
                    this.CreateTreeNodes(items, nodes, false, parentNode);
                    this.RequestTreeItems(nodes);
                    break;
            }

            this.RootNode?.SetDirty();
            this.treeView?.RefreshView();
        }

        /// <summary>
        /// Takes the checked items that the tree view binds, and applies them to the nodes when asked.
        /// </summary>
        internal virtual void SetCheckedItems(ObservableCollection<object> records, bool updateChecking = false)
        {
        }

        /// <summary>
        /// Pushes the checked state of checked items down to the descendants of their nodes.
        /// </summary>
        internal virtual void UpdateIsCheckedBasedOnCheckedItems(TreeViewNode parentNode, TreeViewNodeCollection childNodes, bool isChecked)
        {
        }

        /// <summary>
        /// Keeps checked states consistent when a node is added, removed or replaced.
        /// </summary>
        /// <param name="action">What happened.</param>
        /// <param name="eventTriggeredNode">The added node, or the new one of a replacement.</param>
        /// <param name="node">The removed node, or the old one of a replacement.</param>
        internal virtual void ProcessIsCheckedOnNodeCollectionChanged(NotifyCollectionChangedAction action, TreeViewNode eventTriggeredNode, TreeViewNode node)
        {
        }

        /// <summary>
        /// Adds a checked node's item to the checked items, or removes an unchecked one's.
        /// </summary>
        internal virtual void UpdateCheckedItems(TreeViewNode eventTriggeredNode)
        {
        }

        /// <summary>
        /// Gives a checked or unchecked state to all the node's descendants, and to the child nodes
        /// created for it later. An indeterminate state is not pushed down.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="isChecked">The state.</param>
        /// <param name="canUpdateCheckedItems">Whether the descendants' items are added to or removed from the checked items.</param>
        internal void UpdateChildNodes(TreeViewNode node, bool? isChecked, bool canUpdateCheckedItems)
        {
            if (isChecked == null)
            {
                return;
            }

            var suspended = this.SuspendPropertyChangeProcess;
            this.SuspendPropertyChangeProcess = true;
            node.ShouldUpdateChildNodes = true;
            foreach (var childNode in node.ChildNodes)
            {
                childNode.SetIsChecked(isChecked, true);
                if (canUpdateCheckedItems)
                {
                    this.UpdateCheckedItems(childNode);
                }

                this.UpdateChildNodes(childNode, isChecked, canUpdateCheckedItems);
            }

            this.SuspendPropertyChangeProcess = suspended;
        }

        /// <summary>
        /// Sets each ancestor of a node whose state changed: checked when all its children are,
        /// unchecked when none is, and indeterminate otherwise.
        /// </summary>
        /// <param name="node">The node whose state changed.</param>
        /// <param name="isChecked">Its state.</param>
        /// <param name="canUpdateCheckedItems">Whether the ancestors' items are added to or removed from the checked items.</param>
        internal void UpdateParentNodesBasedonChildIsCheckedChanged(TreeViewNode node, bool? isChecked, bool canUpdateCheckedItems)
        {
            var parentNode = node.ParentNode;
            if (parentNode == null)
            {
                return;
            }

            // An indeterminate child leaves its parent indeterminate without looking at the others.
            var state = isChecked == null ? null : GetCheckedState(parentNode.ChildNodes);
            var suspended = this.SuspendPropertyChangeProcess;
            this.SuspendPropertyChangeProcess = true;
            parentNode.SetIsChecked(state, false);
            if (canUpdateCheckedItems)
            {
                this.UpdateCheckedItems(parentNode);
            }

            this.SuspendPropertyChangeProcess = suspended;
            this.UpdateParentNodesBasedonChildIsCheckedChanged(parentNode, state, canUpdateCheckedItems);
        }

        /// <summary>
        /// Sets a node's state from its child nodes', and its ancestors' after it.
        /// </summary>
        /// <param name="parentNode">The node.</param>
        internal void UpdateIsCheckedBasedOnChildNodes(TreeViewNode parentNode)
        {
            if (parentNode.ChildNodes.Count == 0)
            {
                return;
            }

            var suspended = this.SuspendPropertyChangeProcess;
            this.SuspendPropertyChangeProcess = true;
            parentNode.SetIsChecked(GetCheckedState(parentNode.ChildNodes), false);
            this.UpdateCheckedItems(parentNode);
            this.SuspendPropertyChangeProcess = suspended;
            this.UpdateParentNodesBasedonChildIsCheckedChanged(parentNode, parentNode.IsChecked, true);
        }

        /// <summary>
        /// Releases the nodes and stops following the data items.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Builds the root nodes, and expands them as the tree view asks.
        /// </summary>
        protected internal abstract void EnsureInitialized();

        /// <summary>
        /// Gets the root nodes.
        /// </summary>
        protected internal virtual TreeViewNodeCollection GetNodes()
        {
            return this.NodeCollection;
        }

        /// <summary>
        /// Creates the node of a data item.
        /// </summary>
        protected internal virtual TreeViewNode CreateTreeNode(object item, int level, bool isExpanded, TreeViewNode parentNode, int index)
        {
            return new TreeViewNode(item, level, isExpanded, parentNode, index);
        }

        /// <summary>
        /// Asks for the root items and builds their nodes.
        /// </summary>
        protected void PopulateTree()
        {
            this.RequestTreeItems(new TreeViewRequestTreeItemsEventArgs(null));
        }

        /// <summary>
        /// Builds a node for each of the data items into the node collection, which then follows
        /// the items' changes.
        /// </summary>
        protected void CreateTreeNodes(IEnumerable records, TreeViewNodeCollection nodes, bool isExpanded, TreeViewNode parentNode)
        {
            nodes.ChildItems = records;
            if (records == null)
            {
                return;
            }

            var level = parentNode == null ? 0 : parentNode.Level + 1;
            var index = 0;
            foreach (var item in records)
            {
                nodes.Add(this.CreateTreeNode(item, level, isExpanded, parentNode, index++));
            }
        }

        /// <summary>
        /// Forgets the tree view.
        /// </summary>
        protected void DetachTreeView()
        {
            this.treeView = null;
        }

        /// <summary>
        /// Releases the nodes, which stop following their data items.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && this.NodeCollection != null)
            {
                this.NodeCollection.Dispose();
                this.NodeCollection = null;
            }
        }

        private static bool? GetCheckedState(TreeViewNodeCollection nodes)
        {
            if (nodes.All(node => node.IsChecked == true))
            {
                return true;
            }

            return nodes.All(node => node.IsChecked == false) ? false : null;
        }

        private void ExpandNodes(TreeViewNodeCollection nodes, int level)
        {
            foreach (var node in nodes.ToList())
            {
                this.RequestTreeItems(node);
                this.ExpandNode(node);
                if (level != 0)
                {
                    this.ExpandNodes(node.ChildNodes, level - 1);
                }
            }
        }

        #endregion
    }
}
