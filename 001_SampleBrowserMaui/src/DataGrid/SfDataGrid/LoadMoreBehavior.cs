using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    /// <summary>
    /// Gives the load-more sample's grid the view model's orders, and a load-more command that
    /// adds the next orders while some are left.
    /// </summary>
    public class LoadMoreBehavior : Behavior<SampleView>
    {
        private Syncfusion.Maui.DataGrid.SfDataGrid dataGrid;

        private LoadMoreViewModel viewModel;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.dataGrid = bindable.FindByName<Syncfusion.Maui.DataGrid.SfDataGrid>("dataGrid");
            this.viewModel = (LoadMoreViewModel)bindable.BindingContext;
            this.dataGrid.ItemsSource = this.viewModel.OrdersInfo;
            this.dataGrid.LoadMoreCommand = new Command(this.LoadMoreItems, () => this.viewModel.CanLoadMore);
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.dataGrid.LoadMoreCommand = null;
            base.OnDetachingFrom(bindable);
        }

        private void LoadMoreItems()
        {
            this.viewModel.LoadMoreItems();
            ((Command)this.dataGrid.LoadMoreCommand).ChangeCanExecute();
        }
    }
}
