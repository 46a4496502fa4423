/*
 * Builds in code a cartesian chart of four marker line series, each bound to its own view-model
 * collection and tooltip template, with a templated legend on the left.
 */
namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
	using Microsoft.Maui;
	using Microsoft.Maui.Controls;
	using Microsoft.Maui.Graphics;
	using SampleBrowser.Maui.Base;
	using Syncfusion.Maui.Charts;
	using System.Diagnostics.CodeAnalysis;

	public partial class CartesianLegend : SampleView
	{
		/// <summary>
		/// The attribute lets callers treat tooltipChart as non-null once this method has returned.
		/// </summary>
		[MemberNotNull("tooltipChart")]
		private void InitializeComponent()
		{
			var grid = new Grid();
			tooltipChart = new Syncfusion.Maui.Charts.SfCartesianChart();

			var resources = new ResourceDictionary();
			tooltipChart.Resources = resources;
			Resources.Add("ValueConverter", new TooltipValuesConverter());
			resources.Add("brushToColor", new Syncfusion.Maui.Core.Converters.BrushToColorConverter());
			resources.Add("LegendTemplate", new DataTemplate(LoadLegendTemplate));
			resources.Add("template1", new DataTemplate(LoadTemplate1));
			resources.Add("template2", new DataTemplate(LoadTemplate2));
			resources.Add("template3", new DataTemplate(LoadTemplate3));
			resources.Add("template4", new DataTemplate(LoadTemplate4));

			grid.HorizontalOptions = LayoutOptions.Fill;
			grid.VerticalOptions = LayoutOptions.Fill;

			tooltipChart.SetBinding(Syncfusion.Maui.Charts.SfCartesianChart.PaletteBrushesProperty, "CustomColor3");

			tooltipChart.Title = new Label
			{
				Text = "Automobile Production by Category",
				Margin = new Thickness(0),
				HorizontalOptions = LayoutOptions.Fill,
				HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				FontSize = 16,
			};

			tooltipChart.BindingContext = new LegendViewModel();

			tooltipChart.Legend = new ChartLegend
			{
				ItemTemplate = (DataTemplate)resources["LegendTemplate"],
				Placement = Syncfusion.Maui.Core.LegendPlacement.Left,
			};

			var xAxis = new CategoryAxis
			{
				ShowMajorGridLines = false,
				PlotOffsetStart = 10,
				PlotOffsetEnd = 10,
				AxisLineOffset = 10,
				MajorTickStyle = new ChartAxisTickStyle { TickSize = 10 },
				Title = new ChartAxisTitle { Margin = new Thickness(5, 10, 5, 2) },
			};
			tooltipChart.XAxes.Add(xAxis);

			var yAxis = new NumericalAxis
			{
				Maximum = 120,
				Minimum = 0,
				Interval = 20,
				LabelStyle = new ChartAxisLabelStyle(),
				Title = new ChartAxisTitle
				{
					Margin = new Thickness(5, 10, 5, 2),
					Text = "Production in Millions",
				},
				AxisLineStyle = new ChartLineStyle { StrokeWidth = 0 },
				MajorTickStyle = new ChartAxisTickStyle { TickSize = 0 },
			};
			tooltipChart.YAxes.Add(yAxis);

			object? contentBackground = null;
			if (!Resources.TryGetValue("ContentBackground", out contentBackground))
				Application.Current?.Resources.TryGetValue("ContentBackground", out contentBackground);

			var truckMarker = new ChartMarkerSettings
			{
				Width = 10,
				Height = 10,
				Stroke = new SolidColorBrush(Color.FromArgb("#04ABC1")),
				StrokeWidth = 1,
			};
			truckMarker.SetAppTheme(ChartMarkerSettings.FillProperty, contentBackground, contentBackground);
			var truckSeries = new LineSeriesExt
			{
				TooltipTemplate = (DataTemplate)resources["template1"],
				EnableTooltip = true,
				Label = "Truck",
				StrokeWidth = 1,
				XBindingPath = "Name",
				YBindingPath = "Value",
				ShowMarkers = true,
				MarkerSettings = truckMarker,
			};
			truckSeries.SetBinding(LineSeriesExt.PathDataProperty, "Truck");
			truckSeries.SetBinding(ChartSeries.ItemsSourceProperty, "ChartData1");
			tooltipChart.Series.Add(truckSeries);

			var carMarker = new ChartMarkerSettings
			{
				Width = 10,
				Height = 10,
				Stroke = new SolidColorBrush(Color.FromArgb("#234A76")),
				StrokeWidth = 1,
			};
			carMarker.SetAppTheme(ChartMarkerSettings.FillProperty, contentBackground, contentBackground);
			var carSeries = new LineSeriesExt
			{
				TooltipTemplate = (DataTemplate)resources["template2"],
				EnableTooltip = true,
				Label = "Car",
				StrokeWidth = 1,
				XBindingPath = "Name",
				YBindingPath = "Value",
				ShowMarkers = true,
				MarkerSettings = carMarker,
			};
			carSeries.SetBinding(LineSeriesExt.PathDataProperty, "Car");
			carSeries.SetBinding(ChartSeries.ItemsSourceProperty, "ChartData2");
			tooltipChart.Series.Add(carSeries);

			var busMarker = new ChartMarkerSettings
			{
				Width = 10,
				Height = 10,
				Stroke = new SolidColorBrush(Color.FromArgb("#DD6031")),
				StrokeWidth = 1,
			};
			busMarker.SetAppTheme(ChartMarkerSettings.FillProperty, contentBackground, contentBackground);
			var busSeries = new LineSeriesExt
			{
				TooltipTemplate = (DataTemplate)resources["template4"],
				EnableTooltip = true,
				Label = "Bus",
				StrokeWidth = 1,
				XBindingPath = "Name",
				YBindingPath = "Value",
				ShowMarkers = true,
				MarkerSettings = busMarker,
			};
			busSeries.SetBinding(LineSeriesExt.PathDataProperty, "Bus");
			busSeries.SetBinding(ChartSeries.ItemsSourceProperty, "ChartData4");
			tooltipChart.Series.Add(busSeries);

			var motorcycleMarker = new ChartMarkerSettings
			{
				Width = 10,
				Height = 10,
				Stroke = new SolidColorBrush(Color.FromArgb("#7642A9")),
				StrokeWidth = 1,
			};
			motorcycleMarker.SetAppTheme(ChartMarkerSettings.FillProperty, contentBackground, contentBackground);
			var motorcycleSeries = new LineSeriesExt
			{
				TooltipTemplate = (DataTemplate)resources["template3"],
				EnableTooltip = true,
				Label = "Motorcycle",
				StrokeWidth = 1,
				XBindingPath = "Name",
				YBindingPath = "Value",
				ShowMarkers = true,
				MarkerSettings = motorcycleMarker,
			};
			motorcycleSeries.SetBinding(LineSeriesExt.PathDataProperty, "Motorcycle");
			motorcycleSeries.SetBinding(ChartSeries.ItemsSourceProperty, "ChartData3");
			tooltipChart.Series.Add(motorcycleSeries);

			grid.Children.Add(tooltipChart);
			Content = grid;
		}
	}
}
