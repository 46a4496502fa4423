using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// Fills the unbound views sample's unbound row: the word "Total" under the names, and under
    /// each quarter and the total column the sum over the records shown.
    /// </summary>
    public class UnboundViewsBehaviors : Behavior<SampleView>
    {
        private Syncfusion.Maui.DataGrid.SfDataGrid dataGrid;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.dataGrid = bindable.FindByName<Syncfusion.Maui.DataGrid.SfDataGrid>("dataGrid");
            this.dataGrid.QueryUnboundRow += this.OnQueryUnboundRow;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.dataGrid.QueryUnboundRow -= this.OnQueryUnboundRow;
            base.OnDetachingFrom(bindable);
        }

        private void OnQueryUnboundRow(object sender, DataGridUnboundRowEventArgs e)
        {
            if (e.UnboundAction != DataGridUnboundActions.QueryData)
            {
                return;
            }

            var sales = this.dataGrid.View.Records.Select(record => (SalesByDate)record.Data).ToList();
            e.Value = e.Column.MappingName switch
            {
                "Name" => "Total",
                "QS1" => sales.Sum(sale => sale.QS1),
                "QS2" => sales.Sum(sale => sale.QS2),
                "QS3" => sales.Sum(sale => sale.QS3),
                "Total" => sales.Sum(sale => sale.QS1 + sale.QS2 + sale.QS3),
                _ => null,
            };
        }
    }
}
