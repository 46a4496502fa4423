namespace SampleBrowser.Maui.TreeView.SfTreeView
{
    /// <summary>
    /// An item of the load-on-demand sample's menu.
    /// </summary>
    public class LoadOnDemandDemoModel
    {
        /// <summary>
        /// Gets or sets the item's identifier.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the item's parent; 0 for a top-level item.
        /// </summary>
        public int ParentID { get; set; }

        /// <summary>
        /// Gets or sets the item's name.
        /// </summary>
        public string? ItemName { get; set; }
    }
}
