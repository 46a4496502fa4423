/*
 * Builds a stacked line chart page in code: four stacking line series share the view model's
 * StackedLineData, each plotting a different Y field, and a source label below runs the view
 * model's TapCommand on tap. Page resources are assigned before any lookup so palette and marker
 * colors can resolve.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedLineChart : SampleView
    {
        public StackedLineChart()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var pageResources = new ResourceDictionary();
            Resources = pageResources;
            pageResources.MergedDictionaries.Add(new CartesianChartColorResources());

            var templates = new ResourceDictionary();
            var template1 = new DataTemplate(LoadTooltipTemplate1);
            templates.Add("template1", template1);
            var template2 = new DataTemplate(LoadTooltipTemplate2);
            templates.Add("template2", template2);
            var template3 = new DataTemplate(LoadTooltipTemplate3);
            templates.Add("template3", template3);
            var template4 = new DataTemplate(LoadTooltipTemplate4);
            templates.Add("template4", template4);

            var grid = new Grid
            {
                BindingContext = new StackedLineViewModel()
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var chart = new Syncfusion.Maui.Charts.SfCartesianChart();
            Grid.SetRow(chart, 0);
            var palette = FindResource("PaletteBrushesDark");
            chart.SetAppTheme(Syncfusion.Maui.Charts.SfCartesianChart.PaletteBrushesProperty, palette, palette);
            chart.HorizontalOptions = LayoutOptions.Fill;
            chart.VerticalOptions = LayoutOptions.Fill;
            pageResources.Add("ValueConverter", new TooltipValuesConverter());
            chart.Resources.Add(templates);

            chart.Title = new Label
            {
                Text = "GDP Growth (Annual %)",
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 16
            };

            var xAxis = new CategoryAxis
            {
                ShowMajorGridLines = false,
                LabelPlacement = LabelPlacement.BetweenTicks,
                Title = new ChartAxisTitle { Text = "Year" }
            };
            chart.XAxes.Add(xAxis);

            var yAxis = new NumericalAxis
            {
                Minimum = 0,
                Maximum = 21,
                Interval = 3,
                ShowMajorGridLines = true,
                EdgeLabelsDrawingMode = EdgeLabelsDrawingMode.Center,
                PlotOffsetEnd = 10,
                Title = new ChartAxisTitle { Text = "GDP (%) Per Annum" }
            };
            chart.YAxes.Add(yAxis);

            chart.Legend = new ChartLegend();

            var ukSeries = new StackingLineSeries();
            ukSeries.SetBinding(ChartSeries.ItemsSourceProperty, "StackedLineData");
            ukSeries.XBindingPath = "Name";
            ukSeries.YBindingPath = "High";
            ukSeries.EnableAnimation = true;
            ukSeries.ShowMarkers = true;
            ukSeries.StrokeWidth = 2;
            ukSeries.Label = "UK";
            ukSeries.LegendIcon = ChartLegendIconType.SeriesType;
            ukSeries.EnableTooltip = true;
            ukSeries.TooltipTemplate = template1;
            ukSeries.MarkerSettings = CreateMarkerSettings("series1Light", "series1Dark");
            chart.Series.Add(ukSeries);

            var usSeries = new StackingLineSeries();
            usSeries.SetBinding(ChartSeries.ItemsSourceProperty, "StackedLineData");
            usSeries.XBindingPath = "Name";
            usSeries.YBindingPath = "Low";
            usSeries.EnableAnimation = true;
            usSeries.ShowMarkers = true;
            usSeries.StrokeWidth = 2;
            usSeries.Label = "US";
            usSeries.LegendIcon = ChartLegendIconType.SeriesType;
            usSeries.EnableTooltip = true;
            usSeries.TooltipTemplate = template2;
            usSeries.MarkerSettings = CreateMarkerSettings("series2Dark", "series2Dark");
            chart.Series.Add(usSeries);

            var cameroonSeries = new StackingLineSeries();
            cameroonSeries.SetBinding(ChartSeries.ItemsSourceProperty, "StackedLineData");
            cameroonSeries.XBindingPath = "Name";
            cameroonSeries.YBindingPath = "Value";
            cameroonSeries.EnableAnimation = true;
            cameroonSeries.Label = "Cameroon";
            cameroonSeries.ShowMarkers = true;
            cameroonSeries.StrokeWidth = 2;
            cameroonSeries.LegendIcon = ChartLegendIconType.SeriesType;
            cameroonSeries.EnableTooltip = true;
            cameroonSeries.TooltipTemplate = template3;
            cameroonSeries.MarkerSettings = CreateMarkerSettings("series3Dark", "series3Dark");
            chart.Series.Add(cameroonSeries);

            var chinaSeries = new StackingLineSeries();
            chinaSeries.SetBinding(ChartSeries.ItemsSourceProperty, "StackedLineData");
            chinaSeries.XBindingPath = "Name";
            chinaSeries.YBindingPath = "Size";
            chinaSeries.EnableAnimation = true;
            chinaSeries.Label = "China";
            chinaSeries.LegendIcon = ChartLegendIconType.SeriesType;
            chinaSeries.ShowMarkers = true;
            chinaSeries.StrokeWidth = 2;
            chinaSeries.EnableTooltip = true;
            chinaSeries.TooltipTemplate = template4;
            chinaSeries.MarkerSettings = CreateMarkerSettings("series4Dark", "series4Dark");
            chart.Series.Add(chinaSeries);

            grid.Children.Add(chart);

            var linkLayout = new HorizontalStackLayout
            {
                Margin = new Thickness(5, 5, 0, 0)
            };
            Grid.SetRow(linkLayout, 1);

            linkLayout.Children.Add(new Label
            {
                Text = "Source: ",
                FontSize = 12,
                VerticalOptions = LayoutOptions.Center
            });

            var linkLabel = new Label
            {
                TextColor = Color.FromArgb("#3E8EED"),
                FontSize = 12,
                FontAttributes = FontAttributes.Italic,
                Text = " databank.worldbank.org",
                VerticalOptions = LayoutOptions.Center
            };
            var tapGesture = new TapGestureRecognizer
            {
                CommandParameter = "https://data.worldbank.org/indicator/NY.GDP.MKTP.KD.ZG?%3Bname_desc=false&%3Bstart=2010&%3B%3Blocations=US-CN-CM-GB&end=2019&locations=GB-CM-US-CN&most_recent_value_desc=false&start=2014"
            };
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "TapCommand");
            linkLabel.GestureRecognizers.Add(tapGesture);
            linkLayout.Children.Add(linkLabel);

            grid.Children.Add(linkLayout);

            Chart = chart;
            XAxis = xAxis;
            YAxis = yAxis;
            hyperLinkLayout = linkLayout;

            Content = grid;
        }

        private ChartMarkerSettings CreateMarkerSettings(string lightStrokeKey, string darkStrokeKey)
        {
            var markerSettings = new ChartMarkerSettings
            {
                Width = 10,
                Height = 10
            };
            var background = FindResource("ContentBackground");
            markerSettings.SetAppTheme(ChartMarkerSettings.FillProperty, background, background);
            // Stroke color follows the app theme, using the light key in light mode and the dark
            // key in dark mode.
            markerSettings.SetAppTheme(ChartMarkerSettings.StrokeProperty, FindResource(lightStrokeKey), FindResource(darkStrokeKey));
            markerSettings.StrokeWidth = 2;
            return markerSettings;
        }

        /// <summary>
        /// Checks the page's resources first, then the application's, and returns null if neither
        /// holds the key.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
