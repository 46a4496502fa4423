/*
 * Code-behind for a sample view; its constructor only builds the UI declared in its XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class LoadMore : SampleView
    {
        public LoadMore()
        {
            this.InitializeComponent();
        }
    }
}
