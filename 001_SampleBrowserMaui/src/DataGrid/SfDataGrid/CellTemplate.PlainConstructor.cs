/*
 * Constructs the sample view and loads its declared UI components.
 */
namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class CellTemplate : SampleBrowser.Maui.Base.SampleView
    {
        public CellTemplate()
        {
            InitializeComponent();
        }
    }
}
