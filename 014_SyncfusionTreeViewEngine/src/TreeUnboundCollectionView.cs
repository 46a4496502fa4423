namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Manages the nodes that were added to a tree view directly, without a data source.
    /// </summary>
    internal class TreeUnboundCollectionView : TreeCollectionView
    {
        #region Fields

        private readonly TreeViewNodeCollection unboundNodes;

        #endregion

        #region Constructor

        public TreeUnboundCollectionView(TreeViewNodeCollection nodes, ITreeCollectionView treeView)
        {
            this.unboundNodes = nodes;
            this.treeView = treeView;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes the tree view's nodes as they are, and expands them as the tree view asks.
        /// </summary>
        protected internal override void EnsureInitialized()
        {
            this.NodeCollection = this.unboundNodes;
            this.NodeCollection.NodePropertyChanged += this.Nodes_PropertyChanged;

            if (this.treeView?.AutoExpandMode == TreeViewAutoExpandMode.AllNodesExpanded)
            {
                this.ExpandNodes(-1);
            }
            else if (this.treeView?.AutoExpandMode == TreeViewAutoExpandMode.RootNodesExpanded)
            {
                this.ExpandNodes(0);
            }
        }

        protected internal override TreeViewNodeCollection GetNodes()
        {
            if (this.NodeCollection == null)
            {
                this.EnsureInitialized();
            }

            return base.GetNodes();
        }

        /// <summary>
        /// Stops handling the nodes' changes; the nodes stay the tree view's.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.NodeCollection != null)
            {
                this.NodeCollection.NodePropertyChanged -= this.Nodes_PropertyChanged;
                this.NodeCollection = null;
            }

            base.Dispose(disposing);
            this.DetachTreeView();
        }

        #endregion
    }
}
