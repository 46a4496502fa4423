/*
 * Finds the grid and five switches in the sample view by their x:Name when attached, and routes
 * every switch's StateChanged to one handler that rewrites the grid's sorting settings from the
 * whole panel. Until a switch is first turned, the grid keeps the settings it was declared with.
 * Detaching unhooks the same handler from the same switches.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.DataGrid;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// Applies the sorting sample's switches to its grid: sorting on or off, by one column or
    /// several, tri-state sorting, sorting by the city column, and sort numbers.
    /// </summary>
    public class SortingBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.DataGrid.SfDataGrid dataGrid;

        private SfSwitch sorting;

        private SfSwitch multiSorting;

        private SfSwitch triSorting;

        private SfSwitch columnSorting;

        private SfSwitch showSortNumbers;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.dataGrid = bindable.FindByName<Syncfusion.Maui.DataGrid.SfDataGrid>("dataGrid");
            this.sorting = bindable.FindByName<SfSwitch>("sorting");
            this.multiSorting = bindable.FindByName<SfSwitch>("multiSorting");
            this.triSorting = bindable.FindByName<SfSwitch>("triSorting");
            this.columnSorting = bindable.FindByName<SfSwitch>("columnSorting");
            this.showSortNumbers = bindable.FindByName<SfSwitch>("showSortNumbers");
            foreach (var option in this.Switches())
            {
                option.StateChanged += this.OnSwitchStateChanged;
            }
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            foreach (var option in this.Switches())
            {
                option.StateChanged -= this.OnSwitchStateChanged;
            }

            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// A fresh array is built on each call; attach and detach both go through it, so they hook
        /// and unhook the same five switches.
        /// </summary>
        private IEnumerable<SfSwitch> Switches() => new[] { this.sorting, this.multiSorting, this.triSorting, this.columnSorting, this.showSortNumbers };

        /// <summary>
        /// Sorting mode comes from two switches: with sorting off it is None whatever the
        /// multi-sort switch says; with sorting on, multi-sort on gives Multiple and off gives
        /// Single.
        /// </summary>
        private void OnSwitchStateChanged(object sender, SwitchStateChangedEventArgs e)
        {
            // Every switch's state is applied, whichever was turned, so the grid always matches
            // the whole panel.
            this.dataGrid.SortingMode = !this.sorting.IsOn ? DataGridSortingMode.None : this.multiSorting.IsOn ? DataGridSortingMode.Multiple : DataGridSortingMode.Single;
            this.dataGrid.AllowTriStateSorting = this.triSorting.IsOn;
            this.dataGrid.ShowSortNumbers = this.showSortNumbers.IsOn;
            // Only the city column's own sorting follows its switch; the type pattern skips this
            // step when the lookup yields no column.
            if (this.dataGrid.Columns["ShipCity"] is DataGridColumn city)
            {
                city.AllowSorting = this.columnSorting.IsOn;
            }
        }
    }
}
