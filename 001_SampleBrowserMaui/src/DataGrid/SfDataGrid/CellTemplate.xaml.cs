/*
 * Sample page whose constructor only builds its XAML-declared layout.
 */
using Syncfusion.Maui.DataGrid;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class CellTemplate : SampleBrowser.Maui.Base.SampleView
    {
        public CellTemplate()
        {
            // Must run before any XAML-named control is used.
            InitializeComponent();
        }
    }
}
