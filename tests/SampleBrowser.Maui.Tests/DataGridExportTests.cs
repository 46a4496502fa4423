/*
 * Exercises the data grid's Excel and PDF exporters end to end. Each test exports a grid, saves
 * the result as a file and reads it back with independent readers: ClosedXML for workbooks and
 * PdfPig for PDFs. A test either builds a grid or opens a sample in the host, then sets export
 * options or exporting handlers on the controllers. It writes through SaveWorkbook or SavePdf into
 * a per-instance temporary folder. ReadSheet flattens each used sheet row to one string and
 * ReadPdf turns a whole document into one line of words, so assertions compare plain text against
 * values computed from the grid's own data. Dispose removes the folder and everything written into
 * it.
 */
using ClosedXML.Excel;
using DataGridExport;
using SampleBrowser.Maui.DataGrid;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.DataGrid.DataPager;
using Syncfusion.Maui.DataGrid.Exporting;
using Syncfusion.Pdf;
using Xunit;
using Grid = Syncfusion.Maui.DataGrid.SfDataGrid;

namespace SampleBrowser.Maui.Tests
{
    public class DataGridExportTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test writes into a fresh temporary
        /// folder of its own.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory("gridexport").FullName;

        /// <summary>
        /// Deletes recursively, taking every saved workbook and PDF with it.
        /// </summary>
        public void Dispose() => Directory.Delete(this.folder, true);

        [Fact]
        public void ExampleWritesTheGroupedGridToAWorkbookAndADocument()
        {
            // Both values go straight into the readers, so they are file paths.
            var (workbook, document) = GridExport.Export(GridExport.CreateGrid(), this.folder);

            // Each group caption is followed by its records, and the table summary closes the
            // sheet. Captions come back as one string because ReadSheet keeps only the first cell
            // of a row that has merged cells.
            var expected = new[]
            {
                "Order ID|Customer|Country|Freight",
                "Country : Belgium - 1 Items", "10252|Suprêmes délices|Belgium|51.30",
                "Country : Brazil - 2 Items", "10250|Hanari Carnes|Brazil|65.83", "10253|Hanari Carnes|Brazil|58.17",
                "Country : France - 2 Items", "10248|Vins et alcools|France|32.38", "10251|Victuailles en stock|France|41.34",
                "Country : Germany - 1 Items", "10249|Toms Spezialitäten|Germany|11.61",
                "Total freight: 260.63",
            };
            Assert.Equal(expected, ReadSheet(workbook));
            // The PDF reader yields words separated by single spaces. The same rows, joined with
            // spaces and with their '|' separators turned into spaces, therefore match the PDF
            // text, and multi-word customer names keep their inner space.
            Assert.Equal(string.Join(" ", expected).Replace("|", " "), ReadPdf(document));
        }

        [Fact]
        public void OptionsLeaveOutExcludedColumnsGroupsAndSummaries()
        {
            var grid = GridExport.CreateGrid();
            // Both options drop the Customer column, the group captions and the table summary.
            // Excel writes values as text, and the PDF also leaves out the header row.
            var excelOption = new DataGridExcelExportingOption { ExcludedColumns = { "Customer" }, CanExportGroups = false, CanExportTableSummary = false, ExportMode = ExportMode.Text };
            var pdfOption = new DataGridPdfExportingOption { ExcludedColumns = { "Customer" }, CanExportGroups = false, CanExportTableSummary = false, CanExportHeader = false };

            var rows = ReadSheet(this.SaveWorkbook(new DataGridExcelExportingController().ExportToExcel(grid, excelOption)));
            var pdf = ReadPdf(this.SavePdf(new DataGridPdfExportingController().ExportToPdf(grid, pdfOption)));

            // Expected rows come from the grid's view records, so they follow the grid's own
            // record order with no caption rows between them.
            var records = grid.View.Records.Select(record => (Order)record.Data).ToList();
            // Freight uses N2, so 51.3 is expected as "51.30".
            Assert.Equal(new[] { "Order ID|Country|Freight" }.Concat(records.Select(order => $"{order.OrderID}|{order.Country}|{order.Freight:N2}")), rows);
            Assert.Equal(string.Join(" ", records.Select(order => $"{order.OrderID} {order.Country} {order.Freight:N2}")), pdf);
        }

        [Fact]
        public void CellAndRowExportingHandlersChangeWhatIsWritten()
        {
            var grid = GridExport.CreateGrid();
            var excel = new DataGridExcelExportingController();
            var pdf = new DataGridPdfExportingController();
            var rowTypes = new List<ExportRowType>();
            excel.CellExporting += (_, e) =>
            {
                // Handled is reassigned for every cell, so it is true only for the Freight header
                // cell. That cell is written empty, which gives the trailing separator asserted
                // below.
                e.Handled = e.CellType == ExportCellType.HeaderCell && e.ColumnName == "Freight";
                // Only record cells of the Customer column are upper-cased; the "Customer" header
                // keeps its case.
                e.CellValue = e.ColumnName == "Customer" && e.CellType == ExportCellType.RecordCell ? e.CellValue.ToString().ToUpperInvariant() : e.CellValue;
            };
            excel.RowExporting += (_, e) => rowTypes.Add(e.RowType);
            // Every PDF group caption becomes "Group", so the captions' "Items" text never reaches
            // the document.
            pdf.CellExporting += (_, e) => e.CellValue = e.CellType == ExportCellType.GroupCaptionCell ? "Group" : e.CellValue;

            var rows = ReadSheet(this.SaveWorkbook(excel.ExportToExcel(grid)));
            var text = ReadPdf(this.SavePdf(pdf.ExportToPdf(grid)));

            Assert.Equal("Order ID|Customer|Country|", rows[0]);
            // rows[1] is the Belgium caption, so rows[2] is the first record, with its customer
            // upper-cased.
            Assert.Equal("10252|SUPRÊMES DÉLICES|Belgium|51.30", rows[2]);
            // Apart from records, the exporter reports one caption row per country, four in all,
            // and then the single bottom table summary row.
            Assert.Equal(Enumerable.Repeat(ExportRowType.CaptionSummaryRow, 4).Append(ExportRowType.BottomTableSummaryRow), rowTypes.Where(type => type != ExportRowType.RecordRow));
            Assert.Equal(6, rowTypes.Count(type => type == ExportRowType.RecordRow));
            // The PDF handler changed only captions, so the PDF keeps the Freight header and the
            // customer's original case.
            Assert.StartsWith("Order ID Customer Country Freight Group 10252 Suprêmes délices", text);
            Assert.DoesNotContain("Items", text);
        }

        [Fact]
        public void DetailsViewsExportTheirChildrenUnlessTheHandlerCancels()
        {
            var window = HostPlatform.Start();
            var page = (SamplePage)HostPlatform.Open(window, "DataGrid", "MasterDetailsView");
            var grid = page.Sample.FindByName<Grid>("dataGrid");
            // Exporting just three orders keeps the expected row count computable.
            var orders = ((DetailsViewViewModel)page.Sample.BindingContext).OrderList.Take(3).ToList();
            grid.ItemsSource = orders;
            grid.ExpandAllDetailsView();
            var excel = new DataGridExcelExportingController();
            var pdf = new DataGridPdfExportingController();
            // Both handlers cancel the child export only for the second order, so its lines are
            // skipped while its own row stays.
            excel.DataGridChildExcelExporting += (_, e) => e.Cancel = ((Syncfusion.Maui.Data.RecordEntry)e.NodeEntry).Data == orders[1];
            pdf.DataGridChildPdfExporting += (_, e) => e.Cancel = ((Syncfusion.Maui.Data.RecordEntry)e.NodeEntry).Data == orders[1];

            var rows = ReadSheet(this.SaveWorkbook(excel.ExportToExcel(grid, new DataGridExcelExportingOption { CanExportDetailsView = true })));
            var text = ReadPdf(this.SavePdf(pdf.ExportToPdf(grid, new DataGridPdfExportingOption { CanExportDetailsView = true, CanFitAllColumnsInOnePage = true })));

            var lines = new[] { orders[0], orders[2] }.SelectMany(order => order.OrdersList).ToList();
            // One header row, three order rows, a child header for each of the two uncancelled
            // orders, and their line rows.
            Assert.Equal(3 + 2 + lines.Count + 1, rows.Count);
            // The child header follows the first order's row and is shifted one column right,
            // hence the leading empty cell.
            Assert.StartsWith("|Order ID|Product ID|Unit Price|", rows[2]);
            Assert.StartsWith($"|{lines[0].OrderID}|{lines[0].ProductID}|", rows[3]);
            Assert.DoesNotContain(rows, row => row.StartsWith($"|{orders[1].OrderID}|"));
            // Splitting on "Product ID" yields one more piece than there are occurrences, so two
            // child headers give three pieces.
            Assert.Equal(2, text.Split("Product ID").Length - 1);
            Assert.Contains($"{lines[0].OrderID} {lines[0].ProductID}", text);
            Assert.DoesNotContain(orders[1].OrdersList[0].ProductID + " " + orders[1].OrdersList[0].UnitPrice.ToString("C"), text);
        }

        [Fact]
        public void PagedGridsExportTheirPageOrAllPagesAndSummariesAndUnboundRowsAsAsked()
        {
            var window = HostPlatform.Start();
            var paging = (SamplePage)HostPlatform.Open(window, "DataGrid", "Paging");
            var pagedGrid = paging.Sample.FindByName<Grid>("dataGrid");
            ((IButtonController)paging.Sample.FindByName<SfDataPager>("dataPager").Children.OfType<Button>().Last()).SendClicked();
            // Without CanExportAllPages only the page in view is written: one header row plus
            // twenty records.
            Assert.Equal(1 + 20, ReadSheet(this.SaveWorkbook(new DataGridExcelExportingController().ExportToExcel(pagedGrid))).Count);
            var all = ReadSheet(this.SaveWorkbook(new DataGridExcelExportingController().ExportToExcel(pagedGrid, new DataGridExcelExportingOption { CanExportAllPages = true })));
            // With CanExportAllPages every page is written in order, so the first column runs from
            // 1001 through 1100.
            Assert.Equal(Enumerable.Range(1001, 100).Select(id => id.ToString()), all.Skip(1).Select(row => row.Split('|')[0]));

            var unbound = (SamplePage)HostPlatform.Open(HostPlatform.Start(), "DataGrid", "UnboundViews");
            var sales = ((SalesViewModel)unbound.Sample.BindingContext).DailySalesDetails;
            var rows = ReadSheet(this.SaveWorkbook(new DataGridExcelExportingController().ExportToExcel(unbound.Sample.FindByName<Grid>("dataGrid"), new DataGridExcelExportingOption { CanExportUnboundRows = true })));
            // The fifth column of the first record holds the sum of its three values, formatted as
            // whole currency.
            Assert.Equal((sales[0].QS1 + sales[0].QS2 + sales[0].QS3).ToString("C0"), rows[1].Split('|')[4]);
            // The last row is the unbound total row: each column's sum, then the sum of all three.
            Assert.Equal($"Total|{sales.Sum(sale => sale.QS1)}|{sales.Sum(sale => sale.QS2)}|{sales.Sum(sale => sale.QS3)}|{sales.Sum(sale => sale.QS1 + sale.QS2 + sale.QS3)}", rows.Last());
        }

        [Fact]
        public void SummariesSampleExportsItsGroupAndTableSummaries()
        {
            var page = (SamplePage)HostPlatform.Open(HostPlatform.Start(), "DataGrid", "Summaries");
            var grid = page.Sample.FindByName<Grid>("dataGrid");
            var orders = ((OrderInfoViewModel)page.Sample.BindingContext).OrdersInfo;

            var rows = ReadSheet(this.SaveWorkbook(new DataGridExcelExportingController().ExportToExcel(grid)));
            var text = ReadPdf(this.SavePdf(new DataGridPdfExportingController().ExportToPdf(grid, new DataGridPdfExportingOption { CanExportGroupSummary = false, CanFitAllColumnsInOnePage = true })));

            // rows[1] is a top table summary in the fourth and sixth columns. It holds freight
            // summed after rounding each value and price summed after truncating each value to an
            // int.
            Assert.Equal($"|||Sum: {orders.Sum(order => (int)Math.Round(order.Freight)):C0}||Sum: {orders.Sum(order => (int)order.Price):C0}", rows[1]);
            Assert.Equal($"Name : Bill - {orders.Count(order => order.FirstName == "Bill")} Item(s)", rows[2]);
            // Bill's group summary follows his caption at rows[2] and his n records, so it sits at
            // rows[3 + n]. TrimEnd drops trailing white space from the summary text.
            Assert.Equal($"Total Price : {orders.Where(order => order.FirstName == "Bill").Sum(order => order.Price):c}", rows[3 + orders.Count(order => order.FirstName == "Bill")].TrimEnd());
            Assert.Equal($"Total Order Count: {orders.Count}", rows.Last());
            // With group summaries off, the PDF still ends with the table summary.
            Assert.EndsWith($"Total Order Count: {orders.Count}", text);
            Assert.DoesNotContain("Total Price", text);
        }

        [Fact]
        public void SummariesStayUnderTheirColumnsBesideAnExcludedColumn()
        {
            var grid = GridExport.CreateGrid();
            // ShowSummaryInRow false puts each summary value in its own column instead of in one
            // merged text row.
            grid.CaptionSummaryRow = new DataGridSummaryRow { ShowSummaryInRow = false, SummaryColumns = { FreightSum() } };
            grid.GroupSummaryRows.Add(new DataGridSummaryRow { ShowSummaryInRow = false, SummaryColumns = { FreightSum() } });
            grid.TableSummaryRows.Add(new DataGridTableSummaryRow { Position = SummaryRowPosition.Bottom, ShowSummaryInRow = false, SummaryColumns = { FreightSum() } });

            // Excluding Customer moves Freight from the fourth column to the third, and every
            // summary must move with it.
            var path = this.SaveWorkbook(new DataGridExcelExportingController().ExportToExcel(grid, new DataGridExcelExportingOption { ExcludedColumns = { "Customer" } }));

            var rows = ReadSheet(path);
            // The rows are the header, Belgium's caption with its sum, the record, and Belgium's
            // group summary. Brazil's caption follows with 65.83 + 58.17 = 124.00. All sums land
            // in the third column.
            Assert.Equal(new[] { "Order ID|Country|Freight", "||51.30", "10252|Belgium|51.30", "||51.30", "||124.00" }, rows.Take(5));
            // The grid's own table summary stays a merged text row, followed by the added bottom
            // summary under Freight.
            Assert.Equal(new[] { "Total freight: 260.63", "||260.63" }, rows.TakeLast(2));
            using var workbook = new XLWorkbook(path);
            // The only merged range is that text summary, at the second-to-last 1-based row. It
            // spans A to C because only three columns remain.
            Assert.Equal($"A{rows.Count - 1}:C{rows.Count - 1}", workbook.Worksheet(1).MergedRanges.Single().RangeAddress.ToString());
        }

        [Fact]
        public void ExportFromALaterColumnMergesCaptionsAndSummariesAcrossTheData()
        {
            var grid = GridExport.CreateGrid();
            grid.GroupSummaryRows.Add(new DataGridSummaryRow { Title = "Freight: {Sum}", SummaryColumns = { FreightSum() } });

            // StartColumnIndex 3 shifts the grid to column C, so its four columns span C to F.
            // CanAllowSortingAndFiltering adds an auto filter over the written range.
            var path = this.SaveWorkbook(new DataGridExcelExportingController().ExportToExcel(grid, new DataGridExcelExportingOption { StartColumnIndex = 3, CanAllowSortingAndFiltering = true }));

            using var workbook = new XLWorkbook(path);
            Assert.Equal("C1:F17", workbook.Worksheet(1).AutoFilter.Range.RangeAddress.ToString());
            var merges = workbook.Worksheet(1).MergedRanges.Select(range => $"{range.RangeAddress} {range.FirstCell().GetFormattedString()}");
            // Each caption and group summary is merged across all four columns. Belgium's caption
            // is on row 2, its record on row 3 and its summary on row 4. Brazil's two records put
            // its summary on row 8.
            Assert.Equal(new[] { "C2:F2 Country : Belgium - 1 Items", "C4:F4 Freight: 51.30", "C5:F5 Country : Brazil - 2 Items", "C8:F8 Freight: 124.00" }, merges.Take(4));
            Assert.Equal("C16:F16 Total freight: 260.63", merges.Last());
            // Four captions, four group summaries and one table summary make nine merges.
            Assert.Equal(9, merges.Count());
        }

        [Fact]
        public void StackedHeadersFromALaterRowMergeOverTheirColumnsAndUpOverRowsThatSpanNone()
        {
            var grid = new Grid { Columns = { new DataGridTextColumn { MappingName = "Name" }, new DataGridTextColumn { MappingName = "Town" }, new DataGridTextColumn { MappingName = "Land" } } };
            grid.ItemsSource = new[] { new { Name = "North", Town = "Oslo", Land = "Norway" } };
            grid.StackedHeaderRows.Add(new DataGridStackedHeaderRow { Columns = { new DataGridStackedColumn { ColumnMappingNames = "Name,Town", Text = "Customer" } } });
            grid.StackedHeaderRows.Add(new DataGridStackedHeaderRow { Columns = { new DataGridStackedColumn { ColumnMappingNames = "Town", Text = "City" }, new DataGridStackedColumn { ColumnMappingNames = "Land", Text = "Country" } } });

            // With StartRowIndex 3, the two stacked rows land on sheet rows 3 and 4 and the column
            // headers on row 5.
            var path = this.SaveWorkbook(new DataGridExcelExportingController().ExportToExcel(grid, new DataGridExcelExportingOption { StartRowIndex = 3, CanExportStackedHeaders = true }));

            using var workbook = new XLWorkbook(path);
            var merges = workbook.Worksheet(1).MergedRanges.Select(range => $"{range.RangeAddress} {range.FirstCell().GetFormattedString()}");
            // A caption with no caption above it in its column merges upward. Country fills C3:C4
            // and the Name header fills A4:A5, while Customer spans its two columns on row 3.
            Assert.Equal(new[] { "A3:B3 Customer", "C3:C4 Country", "A4:A5 Name" }, merges);
            // City has Customer above it, so it stays a single cell.
            Assert.Equal("City", workbook.Worksheet(1).Cell("B4").GetString());
        }

        [Fact]
        public void CheckBoxColumnsBecomeLinkedCellsAndPdfCheckBoxes()
        {
            var grid = new Grid { Columns = { new DataGridTextColumn { MappingName = "Name" }, new DataGridCheckBoxColumn { MappingName = "Active" } } };
            grid.ItemsSource = new[] { new { Name = "North", Active = true }, new { Name = "South", Active = false } };

            var rows = ReadSheet(this.SaveWorkbook(new DataGridExcelExportingController().ExportToExcel(grid)));
            var document = new DataGridPdfExportingController().ExportToPdf(grid);
            var text = ReadPdf(this.SavePdf(document));

            Assert.Equal(new[] { "Name|Active", "North|TRUE", "South|FALSE" }, rows);
            // Each check box cell becomes a PDF form field whose checked state follows the
            // record's value, in record order.
            Assert.Equal(new[] { true, false }, document.Form.Fields.Select(field => field.Checked));
            // Check box cells add no words, so only the names appear in the PDF text.
            Assert.Equal("Name Active North South", text);
        }

        /// <summary>
        /// Sums Freight as a double, shown with two decimals, e.g. 260.63.
        /// </summary>
        private static DataGridSummaryColumn FreightSum() =>
            new DataGridSummaryColumn { Name = "Sum", MappingName = "Freight", SummaryType = Syncfusion.Maui.Data.SummaryType.DoubleAggregate, Format = "{Sum:N2}" };

        /// <summary>
        /// Flattens the first sheet's used range into one string per row. A row with any merged
        /// cell yields only its first cell's formatted text; any other row joins all its cells with
        /// '|', empty cells included.
        /// </summary>
        private static List<string> ReadSheet(string path)
        {
            using var workbook = new XLWorkbook(path);
            var sheet = workbook.Worksheet(1);
            return sheet.RangeUsed().Rows().Select(row => row.Cells().Any(cell => cell.IsMerged())
                ? row.Cell(1).GetFormattedString()
                : string.Join("|", row.Cells().Select(cell => cell.GetFormattedString()))).ToList();
        }

        private static string ReadPdf(string path)
        {
            // Joins every page's words with single spaces, so line, cell and page boundaries all
            // become one space.
            using var document = UglyToad.PdfPig.PdfDocument.Open(path);
            return string.Join(" ", document.GetPages().SelectMany(page => page.GetWords()).Select(word => word.Text));
        }

        private string SaveWorkbook(Syncfusion.XlsIO.ExcelEngine engine)
        {
            var path = Path.Combine(this.folder, Guid.NewGuid() + ".xlsx");
            // The stream is closed before the engine is disposed, so the file is complete when the
            // path is returned.
            using (var file = File.Create(path))
            {
                engine.Excel.Workbooks[0].SaveAs(file);
            }

            engine.Dispose();
            return path;
        }

        /// <summary>
        /// The stream is disposed when the method returns, before the caller opens the file. The
        /// document itself stays open, so a test can still read its form fields.
        /// </summary>
        private string SavePdf(PdfDocument document)
        {
            var path = Path.Combine(this.folder, Guid.NewGuid() + ".pdf");
            using var file = File.Create(path);
            document.Save(file);
            return path;
        }
    }
}
