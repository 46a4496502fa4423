/*
 * Builds the labor force chart page in code, with two line series bound to one view model
 * collection, each with its own tooltip template, and a tappable source link below. FindResource
 * resolves theme colors from the page resources, then the application resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;
using System;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{   
	/// <summary>
	/// Represents the default page for the Tooltip sample.
	/// </summary>
    public partial class CartesianTooltip : SampleView
    {
        private Syncfusion.Maui.Charts.SfCartesianChart tooltipChart;
        private HorizontalStackLayout hyperLinkLayout;

        /// <summary>
        /// Resources is assigned first so that the FindResource calls below can see the merged
        /// color dictionary.
        /// </summary>
        private void InitializeComponent()
        {
            var pageResources = new ResourceDictionary();
            pageResources.MergedDictionaries.Add(new CartesianChartColorResources());
            Resources = pageResources;

            var tooltipTemplate1 = new DataTemplate(LoadTooltipTemplate1);
            var tooltipTemplate2 = new DataTemplate(LoadTooltipTemplate2);
            var templates = new ResourceDictionary();
            templates.Add("template1", tooltipTemplate1);
            templates.Add("template2", tooltipTemplate2);

            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                BindingContext = new TooltipViewModel()
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            tooltipChart = new Syncfusion.Maui.Charts.SfCartesianChart();
            Grid.SetRow(tooltipChart, 0);
            tooltipChart.SetAppTheme<object>(Syncfusion.Maui.Charts.SfCartesianChart.PaletteBrushesProperty, FindResource("PaletteBrushesLight"), FindResource("PaletteBrushesDark"));
            tooltipChart.VerticalOptions = LayoutOptions.Fill;

            var titleLayout = new VerticalStackLayout { Margin = new Thickness(0, 0, 0, 5) };
            titleLayout.Children.Add(new Label
            {
                Text = "Labor Force",
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 16
            });
            tooltipChart.Title = titleLayout;

            tooltipChart.Legend = new ChartLegend { ToggleSeriesVisibility = true };

            pageResources.Add("ValueConverter", new TooltipValuesConverter());
            tooltipChart.Resources.Add(templates);

            var xAxis = new CategoryAxis
            {
                ShowMajorGridLines = false,
                Interval = 2,
                PlotOffsetStart = 10,
                PlotOffsetEnd = 10,
                AxisLineOffset = 10,
                MajorTickStyle = new ChartAxisTickStyle { TickSize = 10 },
                Title = new ChartAxisTitle { Text = "Year", Margin = new Thickness(5, 10, 5, 2) }
            };
            tooltipChart.XAxes.Add(xAxis);

            var yAxis = new NumericalAxis
            {
                Maximum = 60,
                Minimum = 20,
                Interval = 10,
                LabelStyle = new ChartAxisLabelStyle { LabelFormat = "0'M" },
                AxisLineStyle = new ChartLineStyle { StrokeWidth = 0 },
                MajorTickStyle = new ChartAxisTickStyle { TickSize = 0 }
            };
            tooltipChart.YAxes.Add(yAxis);

            var germanySeries = new LineSeries
            {
                TooltipTemplate = tooltipTemplate1,
                EnableTooltip = true,
                EnableAnimation = true,
                Label = "Germany",
                StrokeWidth = 1
            };
            germanySeries.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("ChartData1"));
            germanySeries.XBindingPath = "Value1";
            germanySeries.YBindingPath = "Value";
            germanySeries.ShowMarkers = true;
            var germanyMarker = new ChartMarkerSettings { Width = 10, Height = 10 };
            germanyMarker.SetValue(ChartMarkerSettings.FillProperty, FindResource("ContentBackground"));
            germanyMarker.SetAppTheme<object>(ChartMarkerSettings.StrokeProperty, FindResource("series1Light"), FindResource("series1Dark"));
            germanyMarker.StrokeWidth = 1;
            germanySeries.MarkerSettings = germanyMarker;
            tooltipChart.Series.Add(germanySeries);

            var mexicoSeries = new LineSeries
            {
                TooltipTemplate = tooltipTemplate2,
                EnableTooltip = true,
                EnableAnimation = true,
                Label = "Mexico",
                StrokeWidth = 1
            };
            mexicoSeries.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("ChartData1"));
            mexicoSeries.XBindingPath = "Value1";
            mexicoSeries.YBindingPath = "Size";
            mexicoSeries.ShowMarkers = true;
            var mexicoMarker = new ChartMarkerSettings { Width = 10, Height = 10 };
            mexicoMarker.SetValue(ChartMarkerSettings.FillProperty, FindResource("ContentBackground"));
            mexicoMarker.SetAppTheme<object>(ChartMarkerSettings.StrokeProperty, FindResource("series2Light"), FindResource("series2Dark"));
            mexicoMarker.StrokeWidth = 1;
            mexicoSeries.MarkerSettings = mexicoMarker;
            tooltipChart.Series.Add(mexicoSeries);

            grid.Children.Add(tooltipChart);

            hyperLinkLayout = new HorizontalStackLayout { Margin = new Thickness(5, 5, 0, 0) };
            Grid.SetRow(hyperLinkLayout, 1);
            hyperLinkLayout.Children.Add(new Label
            {
                Text = "Source: ",
                FontSize = 12,
                VerticalOptions = LayoutOptions.Center
            });

            var linkLabel = new Label
            {
                TextColor = Microsoft.Maui.Graphics.Color.FromArgb("#3E8EED"),
                FontAttributes = FontAttributes.Italic,
                FontSize = 12,
                Text = " Index Mundi",
                VerticalOptions = LayoutOptions.Center
            };
            var tapGesture = new TapGestureRecognizer
            {
                CommandParameter = "https://www.indexmundi.com/g/g.aspx?v=72&c=gm&c=mx&l=en"
            };
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("TapCommand"));
            linkLabel.GestureRecognizers.Add(tapGesture);
            hyperLinkLayout.Children.Add(linkLabel);

            grid.Children.Add(hyperLinkLayout);

            Content = grid;
        }

        private object FindResource(string key)
        {
            // Page-level keys are checked first, so they win over application keys of the same
            // name.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            // The key is in neither dictionary.
            return null;
        }
    }
}
