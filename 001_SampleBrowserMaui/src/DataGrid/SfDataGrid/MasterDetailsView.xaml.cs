/*
 * Sample page code-behind whose constructor only builds its XAML-declared controls.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class MasterDetailsView : SampleView
    {
        public MasterDetailsView()
        {
            InitializeComponent();
        }
    }
}
