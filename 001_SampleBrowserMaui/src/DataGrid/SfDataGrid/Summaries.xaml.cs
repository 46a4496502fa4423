/*
 * Code-behind for a XAML sample view that only loads its markup.
 */
using SampleBrowser.Maui.Base;
namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
	public partial class Summaries : SampleView
	{
		public Summaries()
		{
			// Controls declared in the paired XAML exist only after this call.
			InitializeComponent();
		}
	}
}
