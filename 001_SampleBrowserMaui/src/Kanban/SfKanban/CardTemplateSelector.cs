namespace SampleBrowser.Maui.Kanban.SfKanban
{
    /// <summary>
    /// Picks a card's template by its category: a menu dish, an order, an order ready to serve or
    /// one ready to deliver.
    /// </summary>
    public class CardTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the template of a menu dish.
        /// </summary>
        public DataTemplate? MenuTemplate { get; set; }

        /// <summary>
        /// Gets or sets the template of an order for dining or for delivery.
        /// </summary>
        public DataTemplate? OrderTemplate { get; set; }

        /// <summary>
        /// Gets or sets the template of an order ready to serve.
        /// </summary>
        public DataTemplate? ReadyToServeTemplate { get; set; }

        /// <summary>
        /// Gets or sets the template of an order ready for door delivery.
        /// </summary>
        public DataTemplate? DeliveryTemplate { get; set; }

        /// <inheritdoc/>
        protected override DataTemplate? OnSelectTemplate(object item, BindableObject container)
        {
            return (item as FoodItem)?.Category switch
            {
                "Menu" => MenuTemplate,
                "Ready to Serve" => ReadyToServeTemplate,
                "Door Delivery" => DeliveryTemplate,
                _ => OrderTemplate,
            };
        }
    }
}
