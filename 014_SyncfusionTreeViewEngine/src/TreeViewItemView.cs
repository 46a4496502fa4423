using System.Collections;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.TreeView.Engine;

namespace Syncfusion.Maui.TreeView
{
    /// <summary>
    /// The row of a node: its indent, its expander and its content. A tap on the row selects the
    /// node and expands or collapses it where the tree view's expand action target is the node, and
    /// a long press starts dragging it.
    /// </summary>
    internal class TreeViewItemView : Grid, ITapGestureListener, ILongPressGestureListener
    {
        #region Fields

        private const double Indentation = 30;

        private const double ExpanderWidth = 32;

        private readonly SfTreeView treeView;

        private readonly TreeViewNode node;

        #endregion

        #region Constructor

        internal TreeViewItemView(SfTreeView treeView, TreeViewNode node)
        {
            this.treeView = treeView;
            this.node = node;
            this.BindingContext = node;
            var atEnd = treeView.ExpanderPosition == TreeViewExpanderPosition.End;
            this.ColumnDefinitions.Add(new ColumnDefinition(node.Level * Indentation));
            this.ColumnDefinitions.Add(atEnd ? new ColumnDefinition(GridLength.Star) : new ColumnDefinition(ExpanderWidth));
            this.ColumnDefinitions.Add(atEnd ? new ColumnDefinition(ExpanderWidth) : new ColumnDefinition(GridLength.Star));
            this.Add(new TreeViewExpanderView(treeView, node), atEnd ? 2 : 1, 0);
            this.Add(treeView.CreateItemContent(node), atEnd ? 1 : 2, 0);
            this.AddGestureListener(this);
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            this.treeView.SelectNode(this.node);
            if (this.treeView.ExpandActionTarget == TreeViewExpandActionTarget.Node)
            {
                this.treeView.ToggleExpansion(this.node);
            }
        }

        /// <inheritdoc/>
        void ILongPressGestureListener.OnLongPress(LongPressEventArgs e)
        {
            this.treeView.StartDrag(this.node);
        }

        #endregion
    }

    /// <summary>
    /// A node's expander: shown where the node has child nodes, it tells whether they are shown,
    /// and a tap on it expands or collapses the node.
    /// </summary>
    internal class TreeViewExpanderView : View, ITapGestureListener
    {
        #region Fields

        /// <summary>Identifies the <see cref="IsExpanded"/> bindable property.</summary>
        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(TreeViewExpanderView), false);

        private readonly SfTreeView treeView;

        private readonly TreeViewNode node;

        #endregion

        #region Constructor

        internal TreeViewExpanderView(SfTreeView treeView, TreeViewNode node)
        {
            this.treeView = treeView;
            this.node = node;
            this.SetBinding(IsExpandedProperty, nameof(TreeViewNode.IsExpanded));
            this.SetBinding(IsVisibleProperty, nameof(TreeViewNode.HasChildNodes));
            this.AddGestureListener(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the node shows its child nodes.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)this.GetValue(IsExpandedProperty); }
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            this.treeView.ToggleExpansion(this.node);
        }

        #endregion
    }

    /// <summary>
    /// Helpers for the tree view's data sources.
    /// </summary>
    internal static class SfTreeViewHelper
    {
        /// <summary>
        /// Gets a data source as a list that items can be inserted into and removed from.
        /// </summary>
        /// <param name="source">The data source.</param>
        /// <returns>The list, or null when the source is not one.</returns>
        internal static IList GetSourceListCollection(IEnumerable source)
        {
            return source as IList;
        }
    }
}
