using Syncfusion.Maui.Kanban;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
    /// <summary>
    /// Picks a column header's template by the column's title.
    /// </summary>
    public class HeaderTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the header template of the menu.
        /// </summary>
        public DataTemplate? MenuHeaderTemplate { get; set; }

        /// <summary>
        /// Gets or sets the header template of the orders.
        /// </summary>
        public DataTemplate? OrderHeaderTemplate { get; set; }

        /// <summary>
        /// Gets or sets the header template of the orders ready to serve.
        /// </summary>
        public DataTemplate? ReadyToServeHeaderTemplate { get; set; }

        /// <summary>
        /// Gets or sets the header template of the orders ready to deliver.
        /// </summary>
        public DataTemplate? DoorDeliveryHeaderTemplate { get; set; }

        /// <inheritdoc/>
        protected override DataTemplate? OnSelectTemplate(object item, BindableObject container)
        {
            return (item as KanbanColumn)?.Title switch
            {
                "Menu" => MenuHeaderTemplate,
                "Order" => OrderHeaderTemplate,
                "Ready to Serve" => ReadyToServeHeaderTemplate,
                _ => DoorDeliveryHeaderTemplate,
            };
        }
    }
}
