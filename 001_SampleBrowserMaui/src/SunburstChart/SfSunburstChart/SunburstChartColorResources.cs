/*
 * Defines a resource dictionary whose entries come from its paired XAML markup, loaded when an
 * instance is constructed.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.TreeMap;
using Syncfusion.Maui.Toolbar;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Maps;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.Sliders;
using Syncfusion.Maui.RichTextEditor;
using Syncfusion.Maui.MarkdownViewer;
using Syncfusion.Maui.Kanban;

namespace SampleBrowser.Maui.SunburstChart.SfSunburstChart
{
	public partial class SunburstChartColorResources : ResourceDictionary
	{
		public SunburstChartColorResources()
		{
			// Fills the dictionary from the XAML; without this call the instance stays empty, so
			// lookups of its keys would fail.
			InitializeComponent();
		}
	}
}
