/*
 * Turns grid cells whose text is "CheckBoxField,<bool>" into read-only checkbox form fields in the
 * PDF. The constructor hooks the grid's page-layout and cell-layout events and the document's
 * save-progress event. Page layout records the current page, and cell layout then uses that page
 * to place each field. The first save-progress event detaches all of these handlers.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.DataGrid.Exporting
{
    internal class SwitchColumnExportingController
    {

        #region Fields

        private PdfPage CurrentPDFPage = null;
        private PdfDocument PDFDocument = null;
        private Syncfusion.Pdf.Grid.PdfGrid PDFGrid = null;

        #endregion

        #region Constructor

        public SwitchColumnExportingController(PdfDocument document, Syncfusion.Pdf.Grid.PdfGrid pdfGrid)
        {
            PDFDocument = document;
            PDFGrid = pdfGrid;
            pdfGrid.BeginPageLayout += PdfGrid_BeginPageLayout;
            pdfGrid.BeginCellLayout += PdfGrid_BeginCellLayout;
            PDFDocument.SaveProgress += PDFDocument_SaveProgress;
        }

        #endregion

        #region Private Methods

        private void PdfGrid_BeginPageLayout(object sender, Syncfusion.Pdf.Graphics.BeginPageLayoutEventArgs e)
        {
            // Cell layout reads this page, so each field lands on the page that holds its cell.
            CurrentPDFPage = e.Page;
        }

        /// <summary>
        /// Any save-progress event unhooks every handler and drops the references, so fields are
        /// created only while the grid is laid out before saving.
        /// </summary>
        void PDFDocument_SaveProgress(object sender, Pdf.ProgressEventArgs arguments)
        {
            if (PDFGrid != null)
            {
                PDFGrid.BeginPageLayout -= PdfGrid_BeginPageLayout;
                PDFGrid.BeginCellLayout -= PdfGrid_BeginCellLayout;
            }
            if (PDFDocument != null)
            {
                PDFDocument.SaveProgress -= PDFDocument_SaveProgress;
                PDFDocument = null;
            }

            CurrentPDFPage = null;
        }

        private void PdfGrid_BeginCellLayout(object sender, Syncfusion.Pdf.Grid.PdfGridBeginCellLayoutEventArgs args)
        {
            // For example, "CheckBoxField,True" splits into two parts; a value with any other
            // comma count is left as plain text.
            var collection = args.Value.Split(',');
            if (collection.Length == 2 && collection[0] == "CheckBoxField")
            {
                bool IsChecked = false;
                // A second part that doesn't parse as a bool adds no field, but the cell text is
                // still cleared.
                if (bool.TryParse(collection[1], out IsChecked))
                {
                    // The field name joins the prefix with the row index and the cell index and
                    // puts an underscore between the two indexes, so row 1 with cell 12 and row 11
                    // with cell 2 give different names.
                    PdfCheckBoxField CheckBox = new PdfCheckBoxField(CurrentPDFPage, collection[0] + args.RowIndex.ToString() + "_" + args.CellIndex.ToString());
            CheckBox.Checked = IsChecked;
                    CheckBox.ReadOnly = true;
                    // This makes a 10x10 box centred in the cell: X=100 and Width=40 give a left
                    // edge of 100+20-5=115.
                    CheckBox.Bounds = new global::Syncfusion.Drawing.RectangleF(
                        args.Bounds.X + ((args.Bounds.Width / 2) - 5), args.Bounds.Y + ((args.Bounds.Height / 2) - 5), 10, 10);
                    CheckBox.BorderColor = new PdfColor(global::Syncfusion.Drawing.Color.Gray);
                    CheckBox.Style = PdfCheckBoxStyle.Check;
            PDFDocument.Form.Fields.Add(CheckBox); 
                }

                (sender as Syncfusion.Pdf.Grid.PdfGrid).Rows[args.RowIndex].Cells[args.CellIndex].Value = string.Empty;
            }
        }

        #endregion

    }
}
