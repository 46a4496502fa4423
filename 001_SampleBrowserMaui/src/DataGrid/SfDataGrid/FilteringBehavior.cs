using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// Filters the filtering sample's orders by the text typed, in the column and by the condition
    /// chosen.
    /// </summary>
    public class FilteringBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.DataGrid.SfDataGrid dataGrid;

        private SfMaskedEntry filterText;

        private SfComboBox columnsList;

        private SfComboBox optionsList;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.dataGrid = bindable.FindByName<Syncfusion.Maui.DataGrid.SfDataGrid>("dataGrid");
            this.filterText = bindable.FindByName<SfMaskedEntry>("filterText");
            this.columnsList = bindable.FindByName<SfComboBox>("ColumnsList");
            this.optionsList = bindable.FindByName<SfComboBox>("OptionsList");
            this.filterText.ValueChanged += this.OnFilterTextChanged;
            this.columnsList.SelectionChanged += this.OnFilterOptionChanged;
            this.optionsList.SelectionChanged += this.OnFilterOptionChanged;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.filterText.ValueChanged -= this.OnFilterTextChanged;
            this.columnsList.SelectionChanged -= this.OnFilterOptionChanged;
            this.optionsList.SelectionChanged -= this.OnFilterOptionChanged;
            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// Tells whether an order passes the filter: with no text, every order does; in "All
        /// Columns", an order with the text in any column; otherwise, an order whose value in the
        /// chosen column equals, does not equal or contains the text, ignoring case.
        /// </summary>
        /// <param name="item">The order.</param>
        /// <returns>True when the order is shown.</returns>
        private bool FilterRecords(object item)
        {
            var text = this.filterText.Value?.ToString();
            if (string.IsNullOrEmpty(text) || item is not OrderInfo order)
            {
                return true;
            }

            var column = this.columnsList.SelectedItem?.ToString() ?? "All Columns";
            if (column == "All Columns")
            {
                return new[] { order.OrderID.ToString(), order.FirstName, order.CustomerID, order.ShipCity, order.ShipCountry }
                    .Any(value => value.Contains(text, StringComparison.OrdinalIgnoreCase));
            }

            var cellValue = column switch
            {
                "ID" => order.OrderID.ToString(),
                "Name" => order.FirstName,
                "Customer ID" => order.CustomerID,
                "City" => order.ShipCity,
                _ => order.ShipCountry,
            };
            return (this.optionsList.SelectedItem?.ToString()) switch
            {
                "Equals" => string.Equals(cellValue, text, StringComparison.OrdinalIgnoreCase),
                "Does Not Equal" => !string.Equals(cellValue, text, StringComparison.OrdinalIgnoreCase),
                _ => cellValue.Contains(text, StringComparison.OrdinalIgnoreCase),
            };
        }

        private void OnFilterTextChanged(object sender, MaskedEntryValueChangedEventArgs e) => this.ApplyFilter();

        private void OnFilterOptionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e) => this.ApplyFilter();

        private void ApplyFilter()
        {
            if (this.dataGrid.View != null)
            {
                this.dataGrid.View.Filter = this.FilterRecords;
                this.dataGrid.View.RefreshFilter();
            }
        }
    }
}
