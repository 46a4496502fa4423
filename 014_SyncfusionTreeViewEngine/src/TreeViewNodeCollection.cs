using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// The child nodes of a node, or the root nodes of a tree. In a bound tree it follows the
    /// collection of data items it was built from.
    /// </summary>
    public class TreeViewNodeCollection : ObservableCollection<TreeViewNode>, IDisposable
    {
        #region Fields

        private IEnumerable childItems;

        private bool isSuspended;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewNodeCollection"/> class.
        /// </summary>
        /// <param name="parentNode">The node whose children the collection holds; null for the root nodes.</param>
        internal TreeViewNodeCollection(TreeViewNode parentNode)
        {
            this.ParentNode = parentNode;
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs, on the root nodes' collection, when a property of a node of the tree or of its
        /// data item changes.
        /// </summary>
        internal event Action<TreeViewNode, PropertyChangeNotificationSource, PropertyChangedEventArgs> NodePropertyChanged;

        /// <summary>
        /// Occurs, on the root nodes' collection, when the data items behind a node collection of the
        /// tree change; the sender is that node collection.
        /// </summary>
        internal event EventHandler<NotifyCollectionChangedEventArgs> NodeCollectionChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the node whose children the collection holds; null for the root nodes.
        /// </summary>
        internal TreeViewNode ParentNode { get; }

        /// <summary>
        /// Gets or sets the data items that the nodes were built from; their changes are reported
        /// through <see cref="NodeCollectionChanged"/>.
        /// </summary>
        internal IEnumerable ChildItems
        {
            get
            {
                return this.childItems;
            }

            set
            {
                if (this.childItems is INotifyCollectionChanged oldItems)
                {
                    oldItems.CollectionChanged -= this.ChildItems_CollectionChanged;
                }

                this.childItems = value;
                if (this.childItems is INotifyCollectionChanged newItems)
                {
                    newItems.CollectionChanged += this.ChildItems_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Gets the root nodes' collection of the tree that the collection belongs to.
        /// </summary>
        internal TreeViewNodeCollection RootCollection
        {
            get { return this.ParentNode == null ? this : this.ParentNode.RootCollection; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stops change notifications until <see cref="Resume"/>.
        /// </summary>
        internal void Suspend()
        {
            this.isSuspended = true;
        }

        /// <summary>
        /// Starts change notifications again, and reports the collection as reset.
        /// </summary>
        internal void Resume()
        {
            this.isSuspended = false;
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Drops the kept row counts of the nodes and all their descendants.
        /// </summary>
        internal void SetDirty()
        {
            foreach (var node in this)
            {
                node.SetDirty();
                node.ChildNodes.SetDirty();
            }
        }

        /// <summary>
        /// Finds the node of a data item among these nodes and their descendants.
        /// </summary>
        /// <param name="content">The data item.</param>
        /// <param name="isVirtualizing">Whether the tree creates nodes on demand, so that an item may have no node yet.</param>
        /// <returns>The node, or null when the item has none.</returns>
        internal TreeViewNode GetNode(object content, bool isVirtualizing)
        {
            foreach (var node in this)
            {
                if (Equals(node.Content, content))
                {
                    return node;
                }

                var childNode = node.ChildNodes.GetNode(content, isVirtualizing);
                if (childNode != null)
                {
                    return childNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Reports a node's property change on the root nodes' collection.
        /// </summary>
        internal void RaiseNodePropertyChanged(TreeViewNode node, PropertyChangeNotificationSource source, PropertyChangedEventArgs e)
        {
            this.NodePropertyChanged?.Invoke(node, source, e);
        }

        /// <summary>
        /// Stops following the data items, and the nodes stop following theirs.
        /// </summary>
        public void Dispose()
        {
            this.ChildItems = null;
            foreach (var node in this)
            {
                node.Dispose();
            }
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, TreeViewNode item)
        {
            item.Owner = this;
            item.ParentNode = this.ParentNode;
            item.SetLevel(this.ParentNode == null ? 0 : this.ParentNode.Level + 1);
            base.InsertItem(index, item);
        }

        /// <inheritdoc/>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!this.isSuspended)
            {
                base.OnCollectionChanged(e);
            }
        }

        private void ChildItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RootCollection?.NodeCollectionChanged?.Invoke(this, e);
        }

        #endregion
    }
}
