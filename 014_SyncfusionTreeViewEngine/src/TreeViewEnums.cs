namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// The order in which a sort descriptor sorts nodes.
    /// </summary>
    public enum TreeViewSortDirection
    {
        /// <summary>Smallest value first.</summary>
        Ascending,

        /// <summary>Largest value first.</summary>
        Descending,
    }

    /// <summary>
    /// Which nodes are expanded when the tree is built.
    /// </summary>
    public enum TreeViewAutoExpandMode
    {
        /// <summary>Nodes keep their own expanded state.</summary>
        None,

        /// <summary>The root nodes are expanded.</summary>
        RootNodesExpanded,

        /// <summary>Every node is expanded.</summary>
        AllNodesExpanded,
    }

    /// <summary>
    /// When the child nodes of a bound tree are created.
    /// </summary>
    public enum TreeNodePopulationMode
    {
        /// <summary>A node's children are created when its parent is expanded, one level ahead of what is shown.</summary>
        OnDemand,

        /// <summary>Every node is created when the tree is built.</summary>
        Instant,
    }

    /// <summary>
    /// How checking a node affects the other nodes.
    /// </summary>
    public enum TreeNodeCheckBoxMode
    {
        /// <summary>Nodes are not checked.</summary>
        None,

        /// <summary>Checking a node checks only that node.</summary>
        Default,

        /// <summary>Checking a node checks its descendants, and its ancestors follow their children.</summary>
        Recursive,
    }

    /// <summary>
    /// Where the expander stands in a node's row.
    /// </summary>
    public enum TreeViewExpanderPosition
    {
        /// <summary>Before the node's content.</summary>
        Start,

        /// <summary>After the node's content.</summary>
        End,
    }

    /// <summary>
    /// Whether the nodes of a collection view are to be built again before they are read.
    /// </summary>
    internal enum TreeViewRefreshMode
    {
        /// <summary>The nodes are current.</summary>
        None,

        /// <summary>The nodes are built again when they are next read.</summary>
        DeferRefresh,
    }

    /// <summary>
    /// What a node's property change comes from.
    /// </summary>
    internal enum PropertyChangeNotificationSource
    {
        /// <summary>A property of the node's data item changed.</summary>
        Content,

        /// <summary>A property of the node itself changed.</summary>
        Structure,
    }
}
