using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// Gives the selection sample's grid the selection unit and mode chosen in its combo boxes.
    /// </summary>
    public class SelectionBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.DataGrid.SfDataGrid dataGrid;

        private SfComboBox selectionUnitComboBox;

        private SfComboBox selectionModeComboBox;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.dataGrid = bindable.FindByName<Syncfusion.Maui.DataGrid.SfDataGrid>("dataGrid");
            this.selectionUnitComboBox = bindable.FindByName<SfComboBox>("selectionUnitComboBox");
            this.selectionModeComboBox = bindable.FindByName<SfComboBox>("comboBox");
            this.selectionUnitComboBox.SelectionChanged += this.OnSelectionUnitChanged;
            this.selectionModeComboBox.SelectionChanged += this.OnSelectionModeChanged;
            this.dataGrid.DataGridLoaded += this.OnDataGridLoaded;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.selectionUnitComboBox.SelectionChanged -= this.OnSelectionUnitChanged;
            this.selectionModeComboBox.SelectionChanged -= this.OnSelectionModeChanged;
            this.dataGrid.DataGridLoaded -= this.OnDataGridLoaded;
            base.OnDetachingFrom(bindable);
        }

        private void OnDataGridLoaded(object sender, EventArgs e)
        {
            // The grid's own settings in the XAML may be applied after the combo boxes' choices,
            // so the choices are applied again once the grid is shown.
            this.OnSelectionUnitChanged(sender, null);
            this.OnSelectionModeChanged(sender, null);
        }

        private void OnSelectionUnitChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            // The current cell moves by what is selected: by row for row selection, by cell for
            // cell selection.
            this.dataGrid.SelectionUnit = Enum.Parse<DataGridSelectionUnit>(this.selectionUnitComboBox.SelectedItem.ToString());
            this.dataGrid.NavigationMode = Enum.Parse<DataGridNavigationMode>(this.selectionUnitComboBox.SelectedItem.ToString());
        }

        private void OnSelectionModeChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            this.dataGrid.SelectionMode = Enum.Parse<DataGridSelectionMode>(this.selectionModeComboBox.SelectedItem.ToString());
        }
    }
}
