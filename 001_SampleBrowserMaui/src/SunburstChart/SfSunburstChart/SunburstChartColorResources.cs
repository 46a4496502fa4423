using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Toolkit;
using Syncfusion.Maui.TreeView;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.TreeMap;
using Syncfusion.Maui.Toolbar;
using Syncfusion.Maui.ImageEditor;
using Syncfusion.Maui.TabView;
using Syncfusion.Maui.SunburstChart;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Maps;
using Syncfusion.Maui.Scheduler;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.Sliders;
using Syncfusion.Maui.SignaturePad;
using Syncfusion.Maui.PullToRefresh;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.ProgressBar;
using Syncfusion.Maui.Rotator;
using Syncfusion.Maui.RichTextEditor;
using Syncfusion.Maui.Gauges;
using Syncfusion.Maui.RadialMenu;
using Syncfusion.Maui.ParallaxView;
using Syncfusion.Maui.NavigationDrawer;
using Syncfusion.Maui.MarkdownViewer;
using Syncfusion.Maui.Kanban;
using Syncfusion.Maui.Expander;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.Data;
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Maui.DataGridExport;
using Syncfusion.Pdf;
using Syncfusion.XlsIO;

namespace SampleBrowser.Maui.SunburstChart.SfSunburstChart
{
    [XamlFilePath("Samples/SunburstChart/SunburstChartResource/SunburstChartColorResources.xaml")]
	public partial class SunburstChartColorResources : ResourceDictionary
	{
		/// <summary>
		/// Code-behind for the XAML dictionary of palettes; each ChartColorModel entry is an
		/// ordered brush list fetched by key, so renaming a key breaks every chart that looks it
		/// up.
		/// </summary>
		public SunburstChartColorResources()
		{
			// Builds the dictionary entries from the XAML; before this call the dictionary holds
			// no palettes, so keyed lookups on a new instance would fail.
			InitializeComponent();
		}
	}
}
