/*
 * Builds and maintains the TreeViewNode hierarchy for a source collection and keeps node check
 * states in step with an external CheckedItems collection. EnsureInitialized creates a fresh root
 * NodeCollection, subscribes to its node events, populates it and expands it according to the
 * tree's auto-expand mode, and GetNodes calls it lazily. A node property change that replaces a
 * child collection drops and rebuilds that node's children. Node check changes reach CheckedItems
 * through UpdateCheckedItems, and outside edits to CheckedItems reach the nodes through
 * CheckedItems_CollectionChanged. The handler ignores anything raised while
 * SuspendCheckedItemsChangeProcess is set, so the view's own edits are not applied back to the
 * nodes.
 */
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Maui.TreeView;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;


namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Represents an object to manage the collection of items in TreeView.
    /// </summary>
    internal class TreeQueryableCollectionView : TreeCollectionView
    {
        #region Fields

        /// <summary>
        /// Reset to None on every rebuild; GetNodes rebuilds the nodes whenever this holds
        /// DeferRefresh.
        /// </summary>
        private TreeViewRefreshMode refreshMode;

        #endregion

        #region Constructor

        /// <summary>
        /// SetSource is virtual and runs before treeView is assigned, so an override cannot rely on
        /// treeView.
        /// </summary>
        public TreeQueryableCollectionView(IEnumerable source, ITreeCollectionView treeView)
        {
            this.SetSource(source);
            this.treeView = treeView;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The Source providing the collection of items.
        /// </summary>
        internal IEnumerable Source;

        /// <summary>
        /// Gets the collection of CheckedItems
        /// </summary>
        internal ObservableCollection<object> CheckedItems { get; set; }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Handles three cases: a content property that names a child collection, a structural
        /// ChildItemSource change, and everything else, which goes to the base class.
        /// </summary>
        internal override void Nodes_PropertyChanged(TreeViewNode node, PropertyChangeNotificationSource source, PropertyChangedEventArgs e)
        {
            if (source == PropertyChangeNotificationSource.Content)
            {
                // && binds tighter than ||, so the tree's own ChildPropertyName is compared even
                // when treeView is null. Either match treats the change as a replaced child
                // collection.
                if (treeView != null && treeView.HierarchyPropertyDescriptors.Any(hd => hd.ChildPropertyName == e.PropertyName) ||
                e.PropertyName == treeView?.ChildPropertyName)
                {
                    // The counts taken before and after the reload go to ChildItemsSourceChanged,
                    // which runs only when the node is visible and expanded.
                    int previousCount = node.GetYAmountCache() - 1;
                    node?.ChildNodes?.Suspend();
                    node?.ChildNodes?.Clear();
#pragma warning disable CA1041 // Provide ObsoleteAttribute message
                    // Emptying the children and resetting HasChildNodes puts the node back in the
                    // unpopulated state that RequestTreeItems checks before reading a child
                    // collection.
                    node.HasChildNodes = false;
#pragma warning restore CA1041 // Provide ObsoleteAttribute message
                    node?.ChildNodes?.Resume();
                    RootNode?.SetDirty();
                    this.RequestTreeItems(node);
                    int newCount = node.GetYAmountCache() - 1;
                    if (this.IsNodeVisible(node) && node.IsExpanded)
                        this.ChildItemsSourceChanged(node, previousCount, newCount, e);
                }
            }
            else if (source == PropertyChangeNotificationSource.Structure && e.PropertyName == "ChildItemSource")
            {
                // Fills the node from the collection assigned to ChildItemSource and marks the
                // node and every ancestor dirty. It then drops the field once its items have
                // become nodes.
                PopulateNodes(node, node.ChildItemSource);
                node.SetDirty();
                var parentNode = node.ParentNode;
                while (parentNode != null)
                {
                    parentNode.SetDirty();
                    parentNode = parentNode.ParentNode;
                }

                node.childItemSource = null;
            }
            else
                base.Nodes_PropertyChanged(node, source, e);
        }

        internal void PopulateRootNodes(IEnumerable records)
        {
            this.CreateTreeNodes(records, this.Nodes, false, null);
        }

        /// <summary>
        /// Root-level requests fill the view's Nodes; child requests fill the parent only while it
        /// still has no children.
        /// </summary>
        internal void PopulateTreeNodes(TreeViewRequestTreeItemsEventArgs e)
        {
            if (e.ParentItem == null)
            {
                if (e.ChildItems != null)
                {
                    Nodes?.Suspend();
                    this.PopulateRootNodes(e.ChildItems as IEnumerable<object>);
                    Nodes?.Resume();
                }
            }
            else if (e?.ParentNode?.ChildNodes?.Count == 0)
            {
                this.PopulateNodes(e.ParentNode, e.ChildItems);
            }
        }

        /// <summary>
        /// Replaces the node's children with nodes created from childItems. The node must not be
        /// null, because its ChildNodes is used directly after the first line. HasChildNodes ends
        /// up true exactly when at least one child was created, and only then does an SfTreeView
        /// re-apply its sorting to the new children.
        /// </summary>
        internal void PopulateNodes(TreeViewNode node, IEnumerable childItems)
        {
            node?.ChildNodes?.Suspend();
            if (node.ChildNodes.Any())
            {
                node.ChildNodes.Clear();
            }

            this.CreateTreeNodes(childItems, node.ChildNodes, false, node);
            node.ChildNodes.Resume();
            if (node.ChildNodes.Any())
            {
#pragma warning disable CA1041 // Provide ObsoleteAttribute message
                node.HasChildNodes = true;
#pragma warning restore CA1041 // Provide ObsoleteAttribute message

                if (this.treeView is Syncfusion.Maui.TreeView.SfTreeView tree)
                    tree.ApplySortingForChildNodes(node);
            }
            else
            {
#pragma warning disable CA1041 // Provide ObsoleteAttribute message
                node.HasChildNodes = false;
#pragma warning restore CA1041 // Provide ObsoleteAttribute message
            }
        }

        /// <summary>
        /// Swaps in a new CheckedItems collection and moves the collection-changed handler from the
        /// old collection to the new one. With updateChecking, nodes of the old items are unchecked
        /// before nodes of the new items are checked, so an item present in both ends up checked.
        /// In Recursive mode with Instant population, the state is also propagated across the whole
        /// tree after each pass. Nothing happens when the tree shows no check boxes.
        /// </summary>
        internal override void SetCheckedItems(ObservableCollection<object> records, bool updateChecking = false)
        {
            if (treeView?.CheckBoxMode == TreeNodeCheckBoxMode.None)
                return;

            if (this.CheckedItems != null)
                this.CheckedItems.CollectionChanged -= this.CheckedItems_CollectionChanged;

            var oldCheckedItems = this.CheckedItems;
            this.CheckedItems = records;

            var isRecursiveCheckingAllowed = treeView?.CheckBoxMode == TreeNodeCheckBoxMode.Recursive && treeView.NodePopulationMode == TreeNodePopulationMode.Instant;
            if (updateChecking)
            {
                if (oldCheckedItems != null && oldCheckedItems.Count > 0)
                {
                    this.UpdatedNodesIsChecked(oldCheckedItems, false);
                    if (isRecursiveCheckingAllowed)
                    {
                        this.UpdateIsCheckedBasedOnCheckedItems(null, Nodes, false);
                    }
                }

                if (this.CheckedItems != null)
                {
                    this.UpdatedNodesIsChecked(this.CheckedItems, true);
                    if (isRecursiveCheckingAllowed)
                    {
                        this.UpdateIsCheckedBasedOnCheckedItems(null, Nodes, true);
                    }
                }
            }

            if (this.CheckedItems != null)
                this.CheckedItems.CollectionChanged += this.CheckedItems_CollectionChanged;
        }

        /// <summary>
        /// Propagates isChecked downward from nodes already in that state. If the parent itself
        /// matches, its children take the state and the walk stops. Otherwise each matching child
        /// pushes the state into its subtree, and each non-matching child with children is searched
        /// recursively. A root call passes a null parent, whose null state never equals isChecked,
        /// so it always goes to the loop.
        /// </summary>
        internal override void UpdateIsCheckedBasedOnCheckedItems(TreeViewNode parentNode, TreeViewNodeCollection childNodes, bool isChecked)
        {
            if (childNodes == null)
                return;

            if (parentNode?.IsChecked == isChecked)
            {
                this.UpdateChildNodes(parentNode, isChecked, isChecked);
                return;
            }

            for (int i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i].IsChecked == isChecked)
                {
                    this.UpdateChildNodes(childNodes[i], isChecked, isChecked);
                }
                else if (childNodes[i].ChildNodes.Any())
                {
                    this.UpdateIsCheckedBasedOnCheckedItems(childNodes[i], childNodes[i].ChildNodes, isChecked);
                }

                // After the last child, its ancestors are re-evaluated starting from that child's
                // state.
                if (i == childNodes.Count - 1 && childNodes[i].ParentNode != null)
                {
                    this.UpdateParentNodesBasedonChildIsCheckedChanged(childNodes[i], childNodes[i].IsChecked, isChecked);
                }
            }
        }

        /// <summary>
        /// Sets the state of the node found for each record while property-change processing is
        /// suspended; records without a node are skipped.
        /// </summary>
        internal void UpdatedNodesIsChecked(ObservableCollection<object> records, bool isChecked)
        {
            if (records != null)
            {
                this.SuspendPropertyChangeProcess = true;
                for (int i = 0; i < records.ToList().Count; i++)
                {
                    TreeViewNode node = RootNode?.GetNode(records[i], true);
                    if (node != null)
                        node.SetIsChecked(isChecked, false);
                }

                this.SuspendPropertyChangeProcess = false;
            }
        }

        /// <summary>
        /// Keeps check state consistent when nodes are added, removed or replaced. A new or
        /// replacing node whose content is in CheckedItems is checked, and in Recursive mode its
        /// parent's state is recomputed from the children. A removed or replaced node has its
        /// content, and that of all its descendants, taken out of CheckedItems.
        /// </summary>
        internal override void ProcessIsCheckedOnNodeCollectionChanged(NotifyCollectionChangedAction action, TreeViewNode eventTriggeredNode, TreeViewNode node)
        {
            if (treeView?.CheckBoxMode == TreeNodeCheckBoxMode.None)
                return;

            if (action == NotifyCollectionChangedAction.Add)
            {
                //Code to maintain same checkstate of source level node to its copy node(Node at CollectionChange area).
                if (this.CheckedItems != null && this.CheckedItems.Contains(eventTriggeredNode.Content))
                {
                    this.SuspendPropertyChangeProcess = true;
                    eventTriggeredNode.SetIsChecked(true, false);
                    this.SuspendPropertyChangeProcess = false;
                }

                if (eventTriggeredNode.ParentNode != null && treeView != null && treeView.CheckBoxMode == TreeNodeCheckBoxMode.Recursive)
                {
                    UpdateIsCheckedBasedOnChildNodes(eventTriggeredNode.ParentNode);
                }
            }
            else if (action == NotifyCollectionChangedAction.Remove)
            {
                if (node.ParentNode != null && treeView != null && treeView.CheckBoxMode == TreeNodeCheckBoxMode.Recursive)
                {
                    UpdateIsCheckedBasedOnChildNodes(node.ParentNode);
                }

                RemoveCheckedItemsRecursivly(node);
            }
            else if (action == NotifyCollectionChangedAction.Replace)
            {
                if (this.CheckedItems != null && this.CheckedItems.Contains(eventTriggeredNode.Content))
                {
                    this.SuspendPropertyChangeProcess = true;
                    eventTriggeredNode.SetIsChecked(true, false);
                    this.SuspendPropertyChangeProcess = false;
                }

                // On replace, the parent is recomputed only when the new node's state differs from
                // the node it replaced.
                if (node.IsChecked != eventTriggeredNode.IsChecked)
                {
                    if (eventTriggeredNode.ParentNode != null && treeView != null && treeView.CheckBoxMode == TreeNodeCheckBoxMode.Recursive)
                    {
                        UpdateIsCheckedBasedOnChildNodes(eventTriggeredNode.ParentNode);
                    }
                }

                RemoveCheckedItemsRecursivly(node);
            }
        }

        /// <summary>
        /// Adds the content when the node is checked and removes it otherwise, including when
        /// IsChecked is null. The flag keeps CheckedItems_CollectionChanged from applying this edit
        /// back to the nodes.
        /// </summary>
        internal override void UpdateCheckedItems(TreeViewNode eventTriggeredNode)
        {
            if (this.CheckedItems == null) return;
            this.SuspendCheckedItemsChangeProcess = true;
            if (eventTriggeredNode.IsChecked == true)
            {
                if (!this.CheckedItems.Contains(eventTriggeredNode.Content))
                {
                    this.CheckedItems.Add(eventTriggeredNode.Content);
                }
            }
            else
            {
                this.CheckedItems.Remove(eventTriggeredNode.Content);
            }

            this.SuspendCheckedItemsChangeProcess = false;
        }

        /// <summary>
        /// Removes the content of the node and of every descendant from CheckedItems.
        /// </summary>
        internal void RemoveCheckedItemsRecursivly(TreeViewNode node)
        {
            if (this.CheckedItems == null)
                return;

            this.SuspendCheckedItemsChangeProcess = true;
            this.CheckedItems.Remove(node.Content);

            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                this.RemoveCheckedItemsRecursivly(node.ChildNodes[i]);
            }

            this.SuspendCheckedItemsChangeProcess = false;
        }

        /// <summary>
        /// Deletes the item from the list behind Source when such a list is found and contains the
        /// item; otherwise nothing changes.
        /// </summary>
        internal void Remove(object item)
        {
            var list = SfTreeViewHelper.GetSourceListCollection(this.Source);
            if (list != null && list.Contains(item))
            {
                list.Remove(item);
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Throws away any previous node collection and builds a new one from scratch, attaching
        /// the node handlers before PopulateTree runs. AllNodesExpanded calls ExpandNodes(-1) and
        /// RootNodesExpanded calls ExpandNodes(0). Any other mode only requests the children of the
        /// root nodes.
        /// </summary>
        protected internal override void EnsureInitialized()
        {
            this.refreshMode = TreeViewRefreshMode.None;

            if (this.NodeCollection != null)
            {
                this.NodeCollection.Dispose();
                this.NodeCollection = null;
            }

            this.NodeCollection = new TreeViewNodeCollection(null);
            this.NodeCollection.NodePropertyChanged += this.Nodes_PropertyChanged;
            this.NodeCollection.NodeCollectionChanged += this.Nodes_CollectionChanged;

            this.PopulateTree();

            if (treeView != null)
            {
                if (treeView.AutoExpandMode == TreeViewAutoExpandMode.AllNodesExpanded)
                {
                    this.ExpandNodes(-1);
                }
                else if (treeView.AutoExpandMode == TreeViewAutoExpandMode.RootNodesExpanded)
                {
                    this.ExpandNodes(0);
                }
                else
                    this.RequestTreeItems(Nodes);
            }
        }

        /// <summary>
        /// Builds the nodes on first access or when a deferred refresh is pending.
        /// </summary>
        protected internal override TreeViewNodeCollection GetNodes()
        {
            if (this.NodeCollection == null || this.refreshMode == TreeViewRefreshMode.DeferRefresh)
            {
                EnsureInitialized();
            }

            return base.GetNodes();
        }

        /// <summary>
        /// Sets the initial check state of a new node. In Recursive mode, a child of a parent with
        /// ShouldUpdateChildNodes copies the parent's state when that state is true or false and
        /// records it in CheckedItems; an indeterminate parent leaves the child as created. In
        /// every other case the node is checked only if its item is already in CheckedItems.
        /// </summary>
        protected internal override TreeViewNode CreateTreeNode(object item, int level, bool isExpanded, TreeViewNode parentNode, int index)
        {
            var node = new TreeViewNode(item, level, isExpanded, parentNode, index);
            if (treeView?.CheckBoxMode == TreeNodeCheckBoxMode.Recursive)
            {
                if (parentNode != null && parentNode.ShouldUpdateChildNodes)
                {
                    if (parentNode.IsChecked != null)
                    {
                        this.SuspendPropertyChangeProcess = true;
                        node.SetIsChecked(parentNode.IsChecked, true);
                        this.SuspendPropertyChangeProcess = false;
                        UpdateCheckedItems(node);
                    }
                }
                else
                {
                    // Maintain the same state for the node collection as of the checked items collection
                    if (this.CheckedItems != null && this.CheckedItems.Contains(item))
                    {
                        this.SuspendPropertyChangeProcess = true;
                        node.SetIsChecked(true, false);
                        this.SuspendPropertyChangeProcess = false;
                    }
                }
            }
            else
            {
                // Maintain the same state for the node collection as of the checked items collection
                if (this.CheckedItems != null && this.CheckedItems.Contains(item))
                {
                    this.SuspendPropertyChangeProcess = true;
                    node.SetIsChecked(true, false);
                    this.SuspendPropertyChangeProcess = false;
                }
            }

            return node;
        }

        #endregion

        #region Protected Methods


        protected virtual void SetSource(IEnumerable source)
        {
            this.Source = source;
        }

        /// <summary>
        /// Unhooks both event sources before base disposal, then clears the source and the tree
        /// view references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.CheckedItems != null)
            {
                this.CheckedItems.CollectionChanged -= this.CheckedItems_CollectionChanged;
                this.CheckedItems = null;
            }

            if (this.NodeCollection != null)
            {
                this.NodeCollection.NodePropertyChanged -= this.Nodes_PropertyChanged;
                this.NodeCollection.NodeCollectionChanged -= this.Nodes_CollectionChanged;
                this.Nodes.ChildItems = null;
            }

            base.Dispose(disposing);
            this.Source = null;
            this.DetachTreeView();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Applies outside edits of CheckedItems to the nodes; edits the view makes itself arrive
        /// while SuspendCheckedItemsChangeProcess is set and are ignored.
        /// </summary>
        private void CheckedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.SuspendCheckedItemsChangeProcess)
                return;
            this.SuspendPropertyChangeProcess = true;
            switch (e.Action)
            {
                //when an item is added to checkeditems 
                //the ischecked state will be made as true on the corresponding treenode
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                    {
                        // A plain ObservableCollection raises Add, Remove and Replace for one item
                        // at a time, so only index 0 is read.
                        UpdateCheckedState(e.NewItems[0], true);
                    }

                    break;
                //when an item removed from checkeditems 
                //the ischecked state will be made as false on the corresponding treenode
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                    {
                        UpdateCheckedState(e.OldItems[0], false);
                    }

                    break;
                //when an item in the checkeditems replaced
                //the ischecked state will be made as false on the old treenode and as 'true' on the new tree node 
                case NotifyCollectionChangedAction.Replace:
                    if (e.OldItems != null)
                    {
                        UpdateCheckedState(e.OldItems[0], false);
                    }

                    if (e.NewItems != null)
                    {
                        UpdateCheckedState(e.NewItems[0], true);
                    }

                    break;
                // A Reset, as raised by Clear, carries no old items. Every node enumerated from
                // RootNode is therefore unchecked, and the state is pushed into the children of
                // nodes that have them.
                case NotifyCollectionChangedAction.Reset:
                    if (this.RootNode != null)
                    {
                        foreach (var item in this.RootNode)
                        {
                            item.SetIsChecked(false, false);
                            if (item.HasChildNodes)
                                UpdateChildNodes(item, item.IsChecked, true);
                        }
                    }

                    break;
            }

            this.SuspendPropertyChangeProcess = false;
        }

        private void UpdateCheckedState(object eventTriggeredItem, bool checkedState)
        {
            TreeViewNode eventTriggeredNode = GetTreeNode(eventTriggeredItem);
            if (eventTriggeredNode != null)
            {
                eventTriggeredNode.SetIsChecked(checkedState, false);
                UpdateTreeViewNodesForRecursiveChecking(eventTriggeredNode);
            }
        }

        /// <summary>
        /// Returns null when there is no tree view or root node, so the change is dropped. The
        /// second argument to GetNode is true unless the tree populates its nodes instantly.
        /// </summary>
        private TreeViewNode GetTreeNode(object eventTriggeredItem)
        {
            if (treeView == null || RootNode == null)
                return null;
            bool isVirtualizing = treeView.NodePopulationMode != TreeNodePopulationMode.Instant;
            return RootNode.GetNode(eventTriggeredItem, isVirtualizing);
        }

        /// <summary>
        /// In Recursive mode a state change spreads down into the node's children and then up
        /// through its parents; other modes leave neighbouring nodes alone.
        /// </summary>
        private void UpdateTreeViewNodesForRecursiveChecking(TreeViewNode eventTriggeredNode)
        {
            if (treeView != null && treeView.CheckBoxMode == TreeNodeCheckBoxMode.Recursive)
            {
                // Checkes the checkbox state based the on parent node
                if (eventTriggeredNode.HasChildNodes)
                {
                    this.UpdateChildNodes(eventTriggeredNode, eventTriggeredNode.IsChecked, true);
                }

                // Checkes the checbox state based on the child node
                if (eventTriggeredNode.ParentNode != null)
                {
                    this.UpdateParentNodesBasedonChildIsCheckedChanged(eventTriggeredNode, eventTriggeredNode.IsChecked, true);
                }
            }
        }
        #endregion
    }
}
