/*
 * Builds a stacked area chart page entirely in code, with four series bound to the view model's
 * StackedAreaData and each series using its own keyed tooltip template.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart;

public partial class StackedAreaChart : SampleView
{
	private Syncfusion.Maui.Charts.SfCartesianChart Chart;
	private CategoryAxis XAxis;
	private NumericalAxis YAxis;

	public StackedAreaChart()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The tooltip templates must be added to the dictionary before CreateSeries, because it looks
	/// each one up by key.
	/// </summary>
	private void InitializeComponent()
	{
		Resources = new ResourceDictionary();
		Resources.MergedDictionaries.Add(new CartesianChartColorResources());

		Chart = new Syncfusion.Maui.Charts.SfCartesianChart
		{
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
		};

		var templates = new ResourceDictionary();

		var template1 = new DataTemplate();
		template1.LoadTemplate = new OrganicTooltipTemplate { root = this, parentValues = new object[] { template1, templates, Chart, this } }.LoadDataTemplate;
		templates.Add("template1", template1);

		var template2 = new DataTemplate();
		template2.LoadTemplate = new FairTradeTooltipTemplate { root = this, parentValues = new object[] { template2, templates, Chart, this } }.LoadDataTemplate;
		templates.Add("template2", template2);

		var template3 = new DataTemplate();
		template3.LoadTemplate = new VegAlternativesTooltipTemplate { root = this, parentValues = new object[] { template3, templates, Chart, this } }.LoadDataTemplate;
		templates.Add("template3", template3);

		var template4 = new DataTemplate();
		template4.LoadTemplate = new OthersTooltipTemplate { root = this, parentValues = new object[] { template4, templates, Chart, this } }.LoadDataTemplate;
		templates.Add("template4", template4);

		Chart.SetAppTheme(Syncfusion.Maui.Charts.SfCartesianChart.PaletteBrushesProperty, Resources["PaletteBrushesLight"], Resources["PaletteBrushesDark"]);
		Chart.Resources.Add("ValueConverter", new TooltipValuesConverter());
		Chart.Resources.Add(templates);
		Chart.BindingContext = new StackedAreaViewModel();

		Chart.Title = new Label
		{
			Text = "The Sales Trend of Ethical Produce: A Comprehensive Analysis",
			LineBreakMode = LineBreakMode.WordWrap,
			Margin = new Thickness(2, 0, 2, 0),
			HorizontalOptions = LayoutOptions.Fill,
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalOptions = LayoutOptions.Center,
			FontSize = 16,
		};

		XAxis = new CategoryAxis
		{
			IsVisible = true,
			ShowMajorGridLines = false,
			Interval = 2,
			EdgeLabelsDrawingMode = EdgeLabelsDrawingMode.Shift,
			PlotOffsetEnd = 5,
		};
		Chart.XAxes.Add(XAxis);

		YAxis = new NumericalAxis
		{
			Minimum = 0,
			Maximum = 7,
			Interval = 1,
			ShowMajorGridLines = true,
			ShowMinorGridLines = false,
			LabelStyle = new ChartAxisLabelStyle { LabelFormat = "0'B" },
			AxisLineStyle = new ChartLineStyle { StrokeWidth = 0 },
		};
		Chart.YAxes.Add(YAxis);

		Chart.Legend = new ChartLegend();

		StackingAreaSeries CreateSeries(string yBindingPath, string label, string templateKey)
		{
			var series = new StackingAreaSeries
			{
				XBindingPath = "Year",
				YBindingPath = yBindingPath,
				EnableAnimation = true,
				Label = label,
				LegendIcon = ChartLegendIconType.SeriesType,
				EnableTooltip = true,
				TooltipTemplate = (DataTemplate)templates[templateKey],
			};
			series.SetBinding(ChartSeries.ItemsSourceProperty, "StackedAreaData");
			return series;
		}

		Chart.Series.Add(CreateSeries("Organic", "Organic", "template1"));
		Chart.Series.Add(CreateSeries("FairTrade", "Fairtrade", "template2"));
		Chart.Series.Add(CreateSeries("VegAlternatives", "Veg Alternatives", "template3"));
		Chart.Series.Add(CreateSeries("Others", "Others", "template4"));

		Content = Chart;
	}
}
