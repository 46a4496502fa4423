namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// A food that the editable combo box offers.
    /// </summary>
    public class ComboBoxModel
    {
        /// <summary>
        /// Gets or sets the food's name, shown and searched in the combo box.
        /// </summary>
        public string Name { get; set; } = string.Empty;
    }
}
