// Stand-in for Syncfusion.XlsIO: the engine that creates workbooks; each workbook is a ClosedXML
// workbook and is saved as .xlsx.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Creates and holds workbooks.
    /// </summary>
    public class ExcelEngine : IDisposable
    {
        /// <summary>
        /// Gets the application that creates the workbooks.
        /// </summary>
        public IApplication Excel { get; } = new Application();

        /// <summary>
        /// Releases the workbooks.
        /// </summary>
        public void Dispose()
        {
            foreach (var workbook in ((Application)this.Excel).Books)
            {
                workbook.Book.Dispose();
            }
        }

        private sealed class Application : IApplication, IWorkbooks
        {
            public List<Workbook> Books { get; } = new();

            public ExcelVersion DefaultVersion { get; set; }

            public IWorkbooks Workbooks => this;

            public IWorkbook this[int index] => this.Books[index];

            public IWorkbook Create(int sheetCount)
            {
                var book = new XLWorkbook();
                for (var index = 1; index <= sheetCount; index++)
                {
                    book.AddWorksheet("Sheet" + index);
                }

                var workbook = new Workbook(book) { Version = this.DefaultVersion };
                this.Books.Add(workbook);
                return workbook;
            }
        }

        private sealed class Workbook : IWorkbook
        {
            public Workbook(XLWorkbook book)
            {
                this.Book = book;
            }

            public XLWorkbook Book { get; }

            public ExcelVersion Version { get; set; }

            public IReadOnlyList<IWorksheet> Worksheets => this.Book.Worksheets.Select(sheet => (IWorksheet)new Worksheet(sheet)).ToList();

            public void SaveAs(Stream stream) => this.Book.SaveAs(stream);
        }
    }

    /// <summary>
    /// The application that creates workbooks.
    /// </summary>
    public interface IApplication
    {
        /// <summary>Gets or sets the file format of new workbooks.</summary>
        ExcelVersion DefaultVersion { get; set; }

        /// <summary>Gets the workbooks.</summary>
        IWorkbooks Workbooks { get; }
    }

    /// <summary>
    /// The workbooks of an application.
    /// </summary>
    public interface IWorkbooks
    {
        /// <summary>Gets a workbook by index.</summary>
        /// <param name="index">The index.</param>
        IWorkbook this[int index] { get; }

        /// <summary>
        /// Creates a workbook with a number of empty sheets.
        /// </summary>
        /// <param name="sheetCount">How many sheets.</param>
        /// <returns>The workbook.</returns>
        IWorkbook Create(int sheetCount);
    }

    /// <summary>
    /// A workbook.
    /// </summary>
    public interface IWorkbook
    {
        /// <summary>Gets or sets the file format.</summary>
        ExcelVersion Version { get; set; }

        /// <summary>Gets the sheets.</summary>
        IReadOnlyList<IWorksheet> Worksheets { get; }

        /// <summary>
        /// Writes the workbook to a stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        void SaveAs(Stream stream);
    }
}
