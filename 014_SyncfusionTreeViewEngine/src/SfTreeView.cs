using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.TreeView.Engine;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.TreeView
{
    /// <summary>
    /// What the item template of a tree view is bound to.
    /// </summary>
    public enum ItemTemplateContextType
    {
        /// <summary>The node (<see cref="TreeViewNode"/>).</summary>
        Node,

        /// <summary>The node's data item.</summary>
        Item,
    }

    /// <summary>
    /// What a tap expands or collapses a node through.
    /// </summary>
    public enum TreeViewExpandActionTarget
    {
        /// <summary>Only the expander.</summary>
        Expander,

        /// <summary>The expander or anywhere on the node's row.</summary>
        Node,
    }

    /// <summary>
    /// How nodes are selected.
    /// </summary>
    public enum TreeViewSelectionMode
    {
        /// <summary>One node at a time.</summary>
        Single,

        /// <summary>One node at a time, which a second tap deselects.</summary>
        SingleDeselect,

        /// <summary>Several nodes, with the keyboard's modifier keys.</summary>
        Extended,
    }

    /// <summary>
    /// A tree view: it shows a row for each node whose ancestors are all expanded, built from bound
    /// data items (through the child property or the hierarchy property descriptors) or from
    /// nodes added to <see cref="Nodes"/>. Taps select, expand and collapse nodes, and a long press
    /// starts dragging a node, which is dropped above, below or inside the node under the pointer.
    /// </summary>
    public class SfTreeView : SfView, ITreeCollectionView, ITouchListener
    {
        #region Fields

        /// <summary>Identifies the <see cref="ItemsSource"/> bindable property.</summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfTreeView), null, propertyChanged: OnViewPropertyChanged);

        /// <summary>Identifies the <see cref="ChildPropertyName"/> bindable property.</summary>
        public static readonly BindableProperty ChildPropertyNameProperty =
            BindableProperty.Create(nameof(ChildPropertyName), typeof(string), typeof(SfTreeView), null, propertyChanged: OnViewPropertyChanged);

        /// <summary>Identifies the <see cref="AutoExpandMode"/> bindable property.</summary>
        public static readonly BindableProperty AutoExpandModeProperty =
            BindableProperty.Create(nameof(AutoExpandMode), typeof(TreeViewAutoExpandMode), typeof(SfTreeView), TreeViewAutoExpandMode.None, propertyChanged: OnViewPropertyChanged);

        /// <summary>Identifies the <see cref="NodePopulationMode"/> bindable property.</summary>
        public static readonly BindableProperty NodePopulationModeProperty =
            BindableProperty.Create(nameof(NodePopulationMode), typeof(TreeNodePopulationMode), typeof(SfTreeView), TreeNodePopulationMode.OnDemand, propertyChanged: OnViewPropertyChanged);

        /// <summary>Identifies the <see cref="CheckBoxMode"/> bindable property.</summary>
        public static readonly BindableProperty CheckBoxModeProperty =
            BindableProperty.Create(nameof(CheckBoxMode), typeof(TreeNodeCheckBoxMode), typeof(SfTreeView), TreeNodeCheckBoxMode.None, propertyChanged: OnViewPropertyChanged);

        /// <summary>Identifies the <see cref="LoadOnDemandCommand"/> bindable property.</summary>
        public static readonly BindableProperty LoadOnDemandCommandProperty =
            BindableProperty.Create(nameof(LoadOnDemandCommand), typeof(ICommand), typeof(SfTreeView), null, propertyChanged: OnViewPropertyChanged);

        /// <summary>Identifies the <see cref="CheckedItems"/> bindable property.</summary>
        public static readonly BindableProperty CheckedItemsProperty =
            BindableProperty.Create(nameof(CheckedItems), typeof(ObservableCollection<object>), typeof(SfTreeView), null, BindingMode.TwoWay,
                propertyChanged: OnCheckedItemsChanged, defaultValueCreator: bindable => new ObservableCollection<object>());

        /// <summary>Identifies the <see cref="ItemTemplate"/> bindable property.</summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfTreeView), null, propertyChanged: OnRowPropertyChanged);

        /// <summary>Identifies the <see cref="ItemTemplateContextType"/> bindable property.</summary>
        public static readonly BindableProperty ItemTemplateContextTypeProperty =
            BindableProperty.Create(nameof(ItemTemplateContextType), typeof(ItemTemplateContextType), typeof(SfTreeView), ItemTemplateContextType.Node, propertyChanged: OnRowPropertyChanged);

        /// <summary>Identifies the <see cref="ExpanderPosition"/> bindable property.</summary>
        public static readonly BindableProperty ExpanderPositionProperty =
            BindableProperty.Create(nameof(ExpanderPosition), typeof(TreeViewExpanderPosition), typeof(SfTreeView), TreeViewExpanderPosition.Start, propertyChanged: OnRowPropertyChanged);

        /// <summary>Identifies the <see cref="ItemHeight"/> bindable property.</summary>
        public static readonly BindableProperty ItemHeightProperty =
            BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(SfTreeView), 40d, propertyChanged: OnRowPropertyChanged);

        /// <summary>Identifies the <see cref="ExpandActionTarget"/> bindable property.</summary>
        public static readonly BindableProperty ExpandActionTargetProperty =
            BindableProperty.Create(nameof(ExpandActionTarget), typeof(TreeViewExpandActionTarget), typeof(SfTreeView), TreeViewExpandActionTarget.Expander);

        /// <summary>Identifies the <see cref="AllowDragging"/> bindable property.</summary>
        public static readonly BindableProperty AllowDraggingProperty =
            BindableProperty.Create(nameof(AllowDragging), typeof(bool), typeof(SfTreeView), false);

        /// <summary>Identifies the <see cref="SelectionMode"/> bindable property.</summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(TreeViewSelectionMode), typeof(SfTreeView), TreeViewSelectionMode.Single);

        /// <summary>Identifies the <see cref="SelectedItem"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfTreeView), null, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="SelectedItems"/> bindable property.</summary>
        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(SfTreeView), null, BindingMode.TwoWay,
                defaultValueCreator: bindable => new ObservableCollection<object>());

        /// <summary>Identifies the <see cref="FullRowSelect"/> bindable property.</summary>
        public static readonly BindableProperty FullRowSelectProperty =
            BindableProperty.Create(nameof(FullRowSelect), typeof(bool), typeof(SfTreeView), false);

        private TreeCollectionView collectionView;

        private List<TreeViewNode> visibleNodes = new List<TreeViewNode>();

        private bool isRefreshing;

        private TreeViewNode draggedNode;

        private TreeViewNode dropTarget;

        private DropPosition dropPosition;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SfTreeView"/> class.
        /// </summary>
        public SfTreeView()
        {
            this.HierarchyPropertyDescriptors = new ObservableCollection<HierarchyPropertyDescriptor>();
            this.HierarchyPropertyDescriptors.CollectionChanged += (sender, e) => this.ResetView();
            this.SortDescriptors = new ObservableCollection<SortDescriptor>();
            this.SortDescriptors.CollectionChanged += this.SortDescriptors_CollectionChanged;
            this.Nodes = new TreeViewNodeCollection(null);
            this.Nodes.CollectionChanged += (sender, e) => this.RefreshView();
            this.AddTouchListener(this);
        }

        #endregion

        #region Enums

        private enum DropPosition
        {
            None,
            DropAbove,
            DropBelow,
            DropAsChild,
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the data items of the root nodes.
        /// </summary>
        public object ItemsSource
        {
            get { return this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the name of the property that holds a data item's child items, for the
        /// types that no hierarchy property descriptor names.
        /// </summary>
        public string ChildPropertyName
        {
            get { return (string)this.GetValue(ChildPropertyNameProperty); }
            set { this.SetValue(ChildPropertyNameProperty, value); }
        }

        /// <summary>
        /// Gets the child property names by data item type.
        /// </summary>
        public ObservableCollection<HierarchyPropertyDescriptor> HierarchyPropertyDescriptors { get; }

        /// <summary>
        /// Gets the root nodes of a tree that has no <see cref="ItemsSource"/>.
        /// </summary>
        public TreeViewNodeCollection Nodes { get; }

        /// <summary>
        /// Gets the descriptors that the nodes of each level are sorted by, the last one deciding.
        /// </summary>
        public ObservableCollection<SortDescriptor> SortDescriptors { get; }

        /// <summary>
        /// Gets or sets which nodes are expanded when the tree is built.
        /// </summary>
        public TreeViewAutoExpandMode AutoExpandMode
        {
            get { return (TreeViewAutoExpandMode)this.GetValue(AutoExpandModeProperty); }
            set { this.SetValue(AutoExpandModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets when the child nodes of a bound tree are created.
        /// </summary>
        public TreeNodePopulationMode NodePopulationMode
        {
            get { return (TreeNodePopulationMode)this.GetValue(NodePopulationModeProperty); }
            set { this.SetValue(NodePopulationModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets how checking a node affects the other nodes.
        /// </summary>
        public TreeNodeCheckBoxMode CheckBoxMode
        {
            get { return (TreeNodeCheckBoxMode)this.GetValue(CheckBoxModeProperty); }
            set { this.SetValue(CheckBoxModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command that loads a node's child items when the node is expanded. The
        /// node is its parameter; where it can run, the node shows an expander before its children
        /// are loaded.
        /// </summary>
        public ICommand LoadOnDemandCommand
        {
            get { return (ICommand)this.GetValue(LoadOnDemandCommandProperty); }
            set { this.SetValue(LoadOnDemandCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data items of the checked nodes.
        /// </summary>
        public ObservableCollection<object> CheckedItems
        {
            get { return (ObservableCollection<object>)this.GetValue(CheckedItemsProperty); }
            set { this.SetValue(CheckedItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template of a node's content.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)this.GetValue(ItemTemplateProperty); }
            set { this.SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets what the item template is bound to: the node, or its data item.
        /// </summary>
        public ItemTemplateContextType ItemTemplateContextType
        {
            get { return (ItemTemplateContextType)this.GetValue(ItemTemplateContextTypeProperty); }
            set { this.SetValue(ItemTemplateContextTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets where the expander stands in a node's row.
        /// </summary>
        public TreeViewExpanderPosition ExpanderPosition
        {
            get { return (TreeViewExpanderPosition)this.GetValue(ExpanderPositionProperty); }
            set { this.SetValue(ExpanderPositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of a node's row.
        /// </summary>
        public double ItemHeight
        {
            get { return (double)this.GetValue(ItemHeightProperty); }
            set { this.SetValue(ItemHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets what a tap expands or collapses a node through.
        /// </summary>
        public TreeViewExpandActionTarget ExpandActionTarget
        {
            get { return (TreeViewExpandActionTarget)this.GetValue(ExpandActionTargetProperty); }
            set { this.SetValue(ExpandActionTargetProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a long press starts dragging a node.
        /// </summary>
        public bool AllowDragging
        {
            get { return (bool)this.GetValue(AllowDraggingProperty); }
            set { this.SetValue(AllowDraggingProperty, value); }
        }

        /// <summary>
        /// Gets or sets how nodes are selected.
        /// </summary>
        public TreeViewSelectionMode SelectionMode
        {
            get { return (TreeViewSelectionMode)this.GetValue(SelectionModeProperty); }
            set { this.SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected node's data item (in a bound tree) or node, or null when none is selected.
        /// </summary>
        public object SelectedItem
        {
            get { return this.GetValue(SelectedItemProperty); }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data items (in a bound tree) or nodes that are selected.
        /// </summary>
        public ObservableCollection<object> SelectedItems
        {
            get { return (ObservableCollection<object>)this.GetValue(SelectedItemsProperty); }
            set { this.SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a selected node's whole row, indent included, is
        /// shown selected.
        /// </summary>
        public bool FullRowSelect
        {
            get { return (bool)this.GetValue(FullRowSelectProperty); }
            set { this.SetValue(FullRowSelectProperty, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sorts a node's newly built child nodes by the sort descriptors.
        /// </summary>
        /// <param name="node">The node.</param>
        internal void ApplySortingForChildNodes(TreeViewNode node)
        {
            if (this.collectionView != null && this.SortDescriptors.Count > 0)
            {
                SortingHelper.Sort(node.ChildNodes, this.SortDescriptors, this.collectionView, false);
            }
        }

        /// <summary>
        /// Collapses an expanded node, or expands a collapsed one (loading its children first where
        /// the load-on-demand command does that).
        /// </summary>
        /// <param name="node">The node.</param>
        internal void ToggleExpansion(TreeViewNode node)
        {
            if (node.IsExpanded)
            {
                node.IsExpanded = false;
            }
            else
            {
                this.collectionView?.ExpandNode(node);
            }
        }

        /// <summary>
        /// Selects a tapped node in place of the selected ones; in
        /// <see cref="TreeViewSelectionMode.SingleDeselect"/> a tap on the selected node deselects it.
        /// </summary>
        /// <param name="node">The node.</param>
        internal void SelectNode(TreeViewNode node)
        {
            var item = this.collectionView is TreeUnboundCollectionView ? node : node.Content;
            if (this.SelectedItems.Contains(item))
            {
                if (this.SelectionMode == TreeViewSelectionMode.SingleDeselect)
                {
                    this.SelectedItems.Remove(item);
                    this.SelectedItem = null;
                }

                return;
            }

            this.SelectedItems.Clear();
            this.SelectedItems.Add(item);
            this.SelectedItem = item;
        }

        /// <summary>
        /// Starts dragging a node, where dragging is allowed.
        /// </summary>
        /// <param name="node">The node.</param>
        internal void StartDrag(TreeViewNode node)
        {
            if (this.AllowDragging)
            {
                this.draggedNode = node;
                this.dropTarget = null;
                this.dropPosition = DropPosition.None;
            }
        }

        /// <summary>
        /// Creates the view of a node's content from the item template, or a label of its content.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The view.</returns>
        internal View CreateItemContent(TreeViewNode node)
        {
            var isNodeContext = this.ItemTemplateContextType == ItemTemplateContextType.Node;
            if (this.ItemTemplate?.CreateContent() is not View view)
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, isNodeContext ? nameof(TreeViewNode.Content) : ".");
                view = label;
            }

            if (!isNodeContext)
            {
                view.BindingContext = node.Content;
            }

            return view;
        }

        /// <inheritdoc/>
        void ITreeCollectionView.RefreshView()
        {
            this.RefreshView();
        }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (this.draggedNode == null)
            {
                return;
            }

            if (e.Action == PointerActions.Moved || e.Action == PointerActions.Released)
            {
                this.UpdateDropTarget(e.TouchPoint);
            }

            if (e.Action == PointerActions.Released)
            {
                this.Drop(this.draggedNode, this.dropTarget, this.dropPosition);
            }

            if (e.Action == PointerActions.Released || e.Action == PointerActions.Cancelled)
            {
                this.draggedNode = null;
            }
        }

        /// <inheritdoc/>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            foreach (var row in this.Children)
            {
                row.Measure(widthConstraint, this.ItemHeight);
            }

            return new Size(double.IsFinite(widthConstraint) ? widthConstraint : 0, this.Children.Count * this.ItemHeight);
        }

        /// <inheritdoc/>
        protected override Size ArrangeContent(Rect bounds)
        {
            for (int i = 0; i < this.Children.Count; i++)
            {
                this.Children[i].Arrange(new Rect(0, i * this.ItemHeight, bounds.Width, this.ItemHeight));
            }

            return bounds.Size;
        }

        private static void OnViewPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfTreeView)bindable).ResetView();
        }

        private static void OnRowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfTreeView)bindable).RefreshView();
        }

        private static void OnCheckedItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfTreeView)bindable).collectionView?.SetCheckedItems((ObservableCollection<object>)newValue, true);
        }

        private static bool CanHold(IList list, object item)
        {
            var itemType = list.GetType().GetInterfaces()
                .FirstOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>))?
                .GetGenericArguments()[0];
            return itemType == null || itemType.IsInstanceOfType(item);
        }

        private static void AddVisibleNodes(TreeViewNodeCollection nodes, List<TreeViewNode> visibleNodes)
        {
            foreach (var node in nodes)
            {
                visibleNodes.Add(node);
                if (node.IsExpanded)
                {
                    AddVisibleNodes(node.ChildNodes, visibleNodes);
                }
            }
        }

        /// <summary>
        /// Drops the collection view, so that the nodes are built again from the current settings.
        /// </summary>
        private void ResetView()
        {
            this.collectionView?.Dispose();
            this.collectionView = null;
            this.RefreshView();
        }

        /// <summary>
        /// Builds a row for each node whose ancestors are all expanded, building the nodes first when
        /// there are none yet.
        /// </summary>
        private void RefreshView()
        {
            if (this.isRefreshing)
            {
                return;
            }

            this.isRefreshing = true;
            if (this.collectionView == null)
            {
                this.collectionView = this.ItemsSource != null
                    ? new TreeNestedCollectionView(this.ItemsSource as IEnumerable, this)
                    : new TreeUnboundCollectionView(this.Nodes, this);
                this.collectionView.SetCheckedItems(this.CheckedItems);
                SortingHelper.Sort(this.collectionView.Nodes, this.SortDescriptors, this.collectionView, true);
            }

            var nodes = new List<TreeViewNode>();
            AddVisibleNodes(this.collectionView.Nodes, nodes);
            this.visibleNodes = nodes;
            this.Clear();
            foreach (var node in nodes)
            {
                this.Add(new TreeViewItemView(this, node));
            }

            this.isRefreshing = false;
        }

        private void SortDescriptors_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.collectionView != null)
            {
                SortingHelper.Sort(this.collectionView.Nodes, this.SortDescriptors, this.collectionView, true);
                this.RefreshView();
            }
        }

        /// <summary>
        /// Finds the row under the pointer: its upper quarter drops above its node, its lower
        /// quarter below, and the rest inside.
        /// </summary>
        private void UpdateDropTarget(Point point)
        {
            var index = (int)Math.Floor(point.Y / this.ItemHeight);
            if (index < 0 || index >= this.visibleNodes.Count)
            {
                this.dropTarget = null;
                this.dropPosition = DropPosition.None;
                return;
            }

            var offset = point.Y - (index * this.ItemHeight);
            this.dropTarget = this.visibleNodes[index];
            this.dropPosition = offset < this.ItemHeight / 4 ? DropPosition.DropAbove
                : offset > this.ItemHeight * 3 / 4 ? DropPosition.DropBelow : DropPosition.DropAsChild;
        }

        /// <summary>
        /// Moves the dragged node's item (in a bound tree) or the node itself next to or into the
        /// target. A node is not dropped onto itself or its own descendants, nor into a collection
        /// that cannot hold its item.
        /// </summary>
        private void Drop(TreeViewNode node, TreeViewNode target, DropPosition position)
        {
            for (var ancestor = target; ancestor != null; ancestor = ancestor.ParentNode)
            {
                if (ancestor == node)
                {
                    return;
                }
            }

            if (target == null || position == DropPosition.None)
            {
                return;
            }

            var isBound = this.collectionView is not TreeUnboundCollectionView;
            var from = node.ParentNode?.ChildNodes ?? this.collectionView.Nodes;
            var to = position == DropPosition.DropAsChild ? target.ChildNodes : target.ParentNode?.ChildNodes ?? this.collectionView.Nodes;
            var fromList = isBound ? SfTreeViewHelper.GetSourceListCollection(from.ChildItems) : from;
            var toList = isBound ? SfTreeViewHelper.GetSourceListCollection(to.ChildItems) : to;
            var item = isBound ? node.Content : node;
            if (fromList == null || toList == null || !CanHold(toList, item))
            {
                return;
            }

            var index = position == DropPosition.DropAsChild ? toList.Count
                : toList.IndexOf(isBound ? target.Content : target) + (position == DropPosition.DropBelow ? 1 : 0);
            var oldIndex = fromList.IndexOf(item);
            if (fromList == toList && oldIndex < index)
            {
                index--;
            }

            fromList.RemoveAt(oldIndex);
            toList.Insert(index, item);
            if (!isBound)
            {
                this.RefreshView();
            }
        }

        #endregion
    }
}
