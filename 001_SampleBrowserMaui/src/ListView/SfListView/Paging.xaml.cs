/*
 * Sample page with no logic of its own beyond building its markup-defined layout.
 */
#nullable disable

using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid.DataPager;
using Syncfusion.Maui.ListView;

namespace SampleBrowser.Maui.ListView.SfListView;

public partial class Paging : SampleView
{
	public Paging()
	{
		// Elements named in the markup stay null until this call runs.
		InitializeComponent();
	}
}
