/*
 * Builds tree nodes from nested data, where each item exposes its children through a property.
 * RequestTreeItems decides where a parent's children come from. For the root level they are the
 * tree's ItemsSource. Otherwise a load-on-demand command takes over when it can run, or else a
 * child property is read, chosen by a hierarchy descriptor that matches the item's type and
 * falling back to the tree's ChildPropertyName. The parent's HasChildNodes is set to match, the
 * items go to PopulateTreeNodes, and in instant population mode the request repeats for the new
 * children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 1591
namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Represents an object to manage the collection of items in TreeView.
    /// </summary>
    internal class TreeNestedCollectionView: TreeQueryableCollectionView
    {
        #region Constructor
        public TreeNestedCollectionView(IEnumerable source, ITreeCollectionView treeView)
            :base(source, treeView)
        {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Requests to get the child items of the given parent item.
        /// </summary>
        /// <param name="e">Args for the child item.</param>
        internal override void RequestTreeItems(TreeViewRequestTreeItemsEventArgs e)
        {
            // Children are requested only for the root level or for a parent that has no child
            // nodes yet, so an already populated node is not filled again.
            bool CanAddChild = (e.ParentNode != null && !e.ParentNode.ChildNodes.Any()) || (e.ParentNode == null);

            if (!CanAddChild)
                return;

            HierarchyPropertyDescriptor hierarchyPropertyDescriptor = null;

            // If Parent is null, then it denotes first level of root node collection.
            if (e.ParentItem == null)
            {
                // A null ParentItem denotes the root level, whose items are the tree's ItemsSource
                // itself.
                e.ChildItems = treeView?.ItemsSource as IEnumerable;
            }
            else
            {
                if (e.ParentNode != null && treeView?.LoadOnDemandCommand != null)
                {
                    // When the command can run, the node is only flagged as having children, and
                    // the method returns without filling it.
                    var canLoadOnDemand = treeView.LoadOnDemandCommand.CanExecute(e.ParentNode);       
                    if (canLoadOnDemand)
                    {
#pragma warning disable CA1041 // Provide ObsoleteAttribute message
                        e.ParentNode.HasChildNodes = canLoadOnDemand;
#pragma warning restore CA1041 // Provide ObsoleteAttribute message
                        return;
                    }
                    else if (e.ParentNode.ChildNodes.Any())
                    {
#pragma warning disable CA1041 // Provide ObsoleteAttribute message
                        e.ParentNode.HasChildNodes = true;
#pragma warning restore CA1041 // Provide ObsoleteAttribute message
                    }
                    else
                    {
#pragma warning disable CA1041 // Provide ObsoleteAttribute message
                        e.ParentNode.HasChildNodes = false;
#pragma warning restore CA1041 // Provide ObsoleteAttribute message
                    }

                }

                // The child property is read only when no earlier step has marked the node as
                // having children.
                if (e.ParentNode != null && !e.ParentNode.HasChildNodes)
                {
                    if (treeView?.HierarchyPropertyDescriptors != null)
                    {
                        foreach (var descriptor in treeView.HierarchyPropertyDescriptors)
                        {
                            // Type equality matches the exact runtime type of the item, so a
                            // descriptor for a base type does not match an instance of a derived
                            // type.
                            if (descriptor.TargetType == e.ParentItem.GetType())
                            {
                                e.ChildItems = GetChildSource(e.ParentItem, descriptor.ChildPropertyName);
                                hierarchyPropertyDescriptor = descriptor;
                                break;
                            }
                        }
                    }

                    if (hierarchyPropertyDescriptor == null)
                    {
                        e.ChildItems = GetChildSource(e.ParentItem, treeView?.ChildPropertyName);
                    }

                    // HasChildNodes is set to true only when the child source
                    // contains at least one item.
                    if (e.ChildItems != null && e.ChildItems.Cast<object>().Any())
                    {
#pragma warning disable CA1041 // Provide ObsoleteAttribute message
                        e.ParentNode.HasChildNodes = true;
#pragma warning restore CA1041 // Provide ObsoleteAttribute message
                    }
                    else
                    {
#pragma warning disable CA1041 // Provide ObsoleteAttribute message
                        e.ParentNode.HasChildNodes = false;
#pragma warning restore CA1041 // Provide ObsoleteAttribute message
                    }
                }                
            }
            
            // Whether children are actually added is governed by CanAddChildNode on the args, even
            // for the root level.
            if (e.CanAddChildNode)
            {
                this.PopulateTreeNodes(e);

                if (treeView?.NodePopulationMode == TreeNodePopulationMode.Instant && e.ParentNode != null && e.ParentNode.ChildNodes.Any())
                {
                    // In instant mode this recursion makes each new level request its own
                    // children, so the hierarchy below the parent is built up front.
                    this.RequestTreeItems(e.ParentNode.ChildNodes);
                }
            }
        }

        /// <summary>
        /// The extra parameters are not read; the path is resolved in the same way as the private
        /// overload.
        /// </summary>
        internal IEnumerable GetChildSource(object item, string propertyPath, TreeViewNode parentNode, bool getValueFromNull = false)
        {
            return this.GetChildSource(item, propertyPath);
        }

        #endregion

        #region Private Methods

        private IEnumerable GetChildSource(object item, string propertyPath)
        {
            // Resolves the property path on the item. A value that is not IEnumerable yields null,
            // which RequestTreeItems treats as having no children.
            return TreeViewCollectionHelper.GetValue(item, propertyPath) as IEnumerable;
        }
        #endregion
    }
}
