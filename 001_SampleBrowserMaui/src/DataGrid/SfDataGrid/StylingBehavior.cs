/*
 * On attach it finds the grid and its two combo boxes by name. Each combo box gets its own
 * handler: one sets the grid lines of the rows, the other those of the header. Each handler parses
 * the selected item's text into GridLinesVisibility. The two settings change independently.
 * Detaching removes both handlers.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    /// <summary>
    /// Gives the styling sample's grid the grid lines chosen for its rows and for its header.
    /// </summary>
    public class StylingBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.DataGrid.SfDataGrid dataGrid;

        private SfComboBox visibilityComboBox;

        private SfComboBox headerVisibilityComboBox;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.dataGrid = bindable.FindByName<Syncfusion.Maui.DataGrid.SfDataGrid>("dataGrid");
            this.visibilityComboBox = bindable.FindByName<SfComboBox>("VisibilityComboBox");
            this.headerVisibilityComboBox = bindable.FindByName<SfComboBox>("HeaderVisibilityComboBox");
            // Each combo box changes only one property, so a selection in one never resets the
            // other.
            this.visibilityComboBox.SelectionChanged += this.OnVisibilityChanged;
            this.headerVisibilityComboBox.SelectionChanged += this.OnHeaderVisibilityChanged;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            // Both handlers must be removed; one left subscribed would keep the behavior reachable
            // from its combo box.
            this.visibilityComboBox.SelectionChanged -= this.OnVisibilityChanged;
            this.headerVisibilityComboBox.SelectionChanged -= this.OnHeaderVisibilityChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnVisibilityChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            // The selected item's text must exactly match a GridLinesVisibility name, or
            // Enum.Parse throws ArgumentException.
            this.dataGrid.GridLinesVisibility = Enum.Parse<GridLinesVisibility>(this.visibilityComboBox.SelectedItem.ToString());
        }

        private void OnHeaderVisibilityChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            // Uses the same parsing as OnVisibilityChanged but reads the header combo box and sets
            // HeaderGridLinesVisibility.
            this.dataGrid.HeaderGridLinesVisibility = Enum.Parse<GridLinesVisibility>(this.headerVisibilityComboBox.SelectedItem.ToString());
        }
    }
}
