using Syncfusion.Maui.Data;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.DataGrid.Exporting;

namespace DataGridExport
{
    /// <summary>
    /// An order of the example's grid.
    /// </summary>
    /// <param name="OrderID">The order's number.</param>
    /// <param name="Customer">The customer's name.</param>
    /// <param name="Country">The country it ships to.</param>
    /// <param name="Freight">The freight charge.</param>
    public record Order(int OrderID, string Customer, string Country, double Freight);

    /// <summary>
    /// Builds a small grid of orders and exports it to Excel and PDF, as an app would.
    /// </summary>
    public static class GridExport
    {
        /// <summary>
        /// Builds a grid of six orders, grouped by country, with a freight total below them.
        /// </summary>
        /// <returns>The grid.</returns>
        public static SfDataGrid CreateGrid()
        {
            var grid = new SfDataGrid
            {
                Columns =
                {
                    new DataGridNumericColumn { MappingName = "OrderID", HeaderText = "Order ID", Format = "D" },
                    new DataGridTextColumn { MappingName = "Customer", HeaderText = "Customer" },
                    new DataGridTextColumn { MappingName = "Country", HeaderText = "Country" },
                    new DataGridNumericColumn { MappingName = "Freight", HeaderText = "Freight", Format = "N2" },
                },
                GroupColumnDescriptions = { new GroupColumnDescription { ColumnName = "Country" } },
                TableSummaryRows =
                {
                    new DataGridTableSummaryRow
                    {
                        Title = "Total freight: {Total}",
                        Position = SummaryRowPosition.Bottom,
                        SummaryColumns = { new DataGridSummaryColumn { Name = "Total", MappingName = "Freight", SummaryType = SummaryType.DoubleAggregate, Format = "{Sum:N2}" } },
                    },
                },
            };
            grid.ItemsSource = new List<Order>
            {
                new(10248, "Vins et alcools", "France", 32.38),
                new(10249, "Toms Spezialitäten", "Germany", 11.61),
                new(10250, "Hanari Carnes", "Brazil", 65.83),
                new(10251, "Victuailles en stock", "France", 41.34),
                new(10252, "Suprêmes délices", "Belgium", 51.30),
                new(10253, "Hanari Carnes", "Brazil", 58.17),
            };
            return grid;
        }

        /// <summary>
        /// Exports a grid to "Orders.xlsx" and "Orders.pdf" in a folder.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="folder">The folder.</param>
        /// <returns>The paths of the workbook and the document.</returns>
        public static (string Workbook, string Document) Export(SfDataGrid grid, string folder)
        {
            var workbookPath = Path.Combine(folder, "Orders.xlsx");
            using (var excelEngine = new DataGridExcelExportingController().ExportToExcel(grid, new DataGridExcelExportingOption()))
            using (var file = File.Create(workbookPath))
            {
                excelEngine.Excel.Workbooks[0].SaveAs(file);
            }

            var documentPath = Path.Combine(folder, "Orders.pdf");
            var document = new DataGridPdfExportingController().ExportToPdf(grid, new DataGridPdfExportingOption());
            using (var file = File.Create(documentPath))
            {
                document.Save(file);
            }

            return (workbookPath, documentPath);
        }
    }
}
