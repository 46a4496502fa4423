// Example: builds a small grid of orders and exports it to Excel and PDF.
// dotnet run --project examples/DataGridExport -- [FOLDER]
using DataGridExport;

var (workbook, document) = GridExport.Export(GridExport.CreateGrid(), args.Length > 0 ? args[0] : Directory.GetCurrentDirectory());
Console.WriteLine("Wrote " + workbook);
Console.WriteLine("Wrote " + document);
