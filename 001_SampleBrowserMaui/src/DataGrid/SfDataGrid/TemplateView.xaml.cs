/*
 * Sample page that builds its XAML layout, then expands all grid details views once the grid has
 * loaded.
 */
using Syncfusion.Maui.DataGrid;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
	public partial class TemplateView : SampleBrowser.Maui.Base.SampleView
	{
		
		public TemplateView()
		{
			InitializeComponent();
		}

		private void dataGrid_DataGridLoaded(object sender, EventArgs e)
		{
			dataGrid.ExpandAllDetailsView();
		}
	}
}
