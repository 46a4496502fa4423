using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// A node of the tree: a data item (or, unbound, any content), its child nodes and its expanded
    /// and checked state.
    /// </summary>
    public class TreeViewNode : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// The child items handed to <see cref="PopulateChildNodes"/> until the collection view has
        /// built their nodes.
        /// </summary>
        internal IEnumerable childItemSource;

        private object content;

        private bool isExpanded;

        private bool hasChildNodes;

        private bool? isChecked = false;

        private int yAmount = -1;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewNode"/> class, to be added to a tree.
        /// </summary>
        public TreeViewNode()
        {
            this.ChildNodes = new TreeViewNodeCollection(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewNode"/> class for a data item.
        /// </summary>
        /// <param name="content">The data item.</param>
        /// <param name="level">The node's depth; 0 for a root node.</param>
        /// <param name="isExpanded">Whether the node starts expanded.</param>
        /// <param name="parentNode">The parent node; null for a root node.</param>
        /// <param name="index">The item's position among its siblings in the source.</param>
        internal TreeViewNode(object content, int level, bool isExpanded, TreeViewNode parentNode, int index)
            : this()
        {
            this.Content = content;
            this.Level = level;
            this.isExpanded = isExpanded;
            this.ParentNode = parentNode;
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a property of the node changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the node's content: its data item in a bound tree.
        /// </summary>
        public object Content
        {
            get
            {
                return this.content;
            }

            set
            {
                if (this.content is INotifyPropertyChanged oldContent)
                {
                    oldContent.PropertyChanged -= this.Content_PropertyChanged;
                }

                this.content = value;
                if (this.content is INotifyPropertyChanged newContent)
                {
                    newContent.PropertyChanged += this.Content_PropertyChanged;
                }

                this.OnPropertyChanged(nameof(this.Content));
            }
        }

        /// <summary>
        /// Gets the child nodes.
        /// </summary>
        public TreeViewNodeCollection ChildNodes { get; }

        /// <summary>
        /// Gets the parent node; null for a root node.
        /// </summary>
        public TreeViewNode ParentNode { get; internal set; }

        /// <summary>
        /// Gets the node's depth; 0 for a root node.
        /// </summary>
        public int Level { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the node shows its child nodes.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                if (this.isExpanded == value)
                {
                    return;
                }

                this.isExpanded = value;
                this.OnPropertyChanged(nameof(this.IsExpanded));
                this.RaiseNodePropertyChanged(PropertyChangeNotificationSource.Structure, nameof(this.IsExpanded));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the node has, or can load, child nodes.
        /// </summary>
        public bool HasChildNodes
        {
            get
            {
                return this.hasChildNodes || this.ChildNodes.Count > 0;
            }

            set
            {
                if (this.hasChildNodes == value)
                {
                    return;
                }

                this.hasChildNodes = value;
                this.OnPropertyChanged(nameof(this.HasChildNodes));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the node is checked; null when only some of its
        /// child nodes are.
        /// </summary>
        public bool? IsChecked
        {
            get { return this.isChecked; }
            set { this.SetIsChecked(value, false); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether child nodes created later take this node's checked
        /// state, because the state was pushed down to its children.
        /// </summary>
        internal bool ShouldUpdateChildNodes { get; set; }

        /// <summary>
        /// Gets the child items handed to <see cref="PopulateChildNodes"/>.
        /// </summary>
        internal IEnumerable ChildItemSource
        {
            get { return this.childItemSource; }
        }

        /// <summary>
        /// Gets or sets the node collection that holds the node.
        /// </summary>
        internal TreeViewNodeCollection Owner { get; set; }

        /// <summary>
        /// Gets the node collection of the tree's root nodes, through which the node reports its
        /// changes; null while the node is in no tree.
        /// </summary>
        internal TreeViewNodeCollection RootCollection
        {
            get { return this.ParentNode != null ? this.ParentNode.RootCollection : this.Owner; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the child nodes of the node from the given items, as a load-on-demand command
        /// does once it has fetched them.
        /// </summary>
        /// <param name="childItems">The child items.</param>
        public void PopulateChildNodes(IEnumerable childItems)
        {
            this.childItemSource = childItems;
            this.RaiseNodePropertyChanged(PropertyChangeNotificationSource.Structure, nameof(this.ChildItemSource));
        }

        /// <summary>
        /// Sets the checked state.
        /// </summary>
        /// <param name="value">The state; null for indeterminate.</param>
        /// <param name="shouldUpdateChildNodes">Whether child nodes created later take the state.</param>
        internal void SetIsChecked(bool? value, bool shouldUpdateChildNodes)
        {
            this.ShouldUpdateChildNodes = shouldUpdateChildNodes;
            if (this.isChecked == value)
            {
                return;
            }

            this.isChecked = value;
            this.OnPropertyChanged(nameof(this.IsChecked));
            this.RaiseNodePropertyChanged(PropertyChangeNotificationSource.Structure, nameof(this.IsChecked));
        }

        /// <summary>
        /// Gets the number of rows the node takes: its own and, when expanded, its descendants'.
        /// The count is kept until <see cref="SetDirty"/> is called.
        /// </summary>
        /// <returns>The number of rows.</returns>
        internal int GetYAmountCache()
        {
            if (this.yAmount < 0)
            {
                this.yAmount = 1 + (this.IsExpanded ? this.ChildNodes.Sum(node => node.GetYAmountCache()) : 0);
            }

            return this.yAmount;
        }

        /// <summary>
        /// Drops the kept row count, so that it is counted again.
        /// </summary>
        internal void SetDirty()
        {
            this.yAmount = -1;
        }

        /// <summary>
        /// Sets the node's depth, and its descendants' below it.
        /// </summary>
        /// <param name="level">The depth.</param>
        internal void SetLevel(int level)
        {
            this.Level = level;
            foreach (var node in this.ChildNodes)
            {
                node.SetLevel(level + 1);
            }
        }

        /// <summary>
        /// Stops following the content and the child items.
        /// </summary>
        internal void Dispose()
        {
            if (this.content is INotifyPropertyChanged notifier)
            {
                notifier.PropertyChanged -= this.Content_PropertyChanged;
            }

            this.ChildNodes.Dispose();
        }

        private void Content_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RootCollection?.RaiseNodePropertyChanged(this, PropertyChangeNotificationSource.Content, e);
        }

        private void RaiseNodePropertyChanged(PropertyChangeNotificationSource source, string propertyName)
        {
            this.RootCollection?.RaiseNodePropertyChanged(this, source, new PropertyChangedEventArgs(propertyName));
        }

        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
