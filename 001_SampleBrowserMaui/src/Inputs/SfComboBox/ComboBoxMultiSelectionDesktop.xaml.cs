using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Inputs.SfComboBox
{
    /// <summary>
    /// A combo box in which several toppings are selected, typed text narrowing the list; the label
    /// below names the toppings selected.
    /// </summary>
    public partial class ComboBoxMultiSelectionDesktop : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxMultiSelectionDesktop"/> class.
        /// </summary>
        public ComboBoxMultiSelectionDesktop()
        {
            this.InitializeComponent();
        }

        private void OnSelectionChanged(object? sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            this.selectionLabel.Text = this.comboBox.SelectedItems!.Count == 0 ? "No topping selected" : "Selected: " + string.Join(", ", this.comboBox.SelectedItems.Cast<object>());
        }
    }
}
