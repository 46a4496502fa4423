/*
 * Builds a percent-stacked area chart in code. The grid's view model supplies EmissionData and
 * TapCommand through bindings. Four series share one axis pair, and each series gets its own
 * tooltip template. A source label below the chart runs TapCommand when tapped.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedArea100Chart : SampleView
    {
        private Syncfusion.Maui.Charts.SfCartesianChart Chart;
        private CategoryAxis XAxis;
        private NumericalAxis YAxis;
        private HorizontalStackLayout hyperLinkLayout;

        public StackedArea100Chart()
        {

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(new CartesianChartColorResources());
            Resources = resources;

            var template1 = new DataTemplate(LoadTooltipTemplate1);
            var template2 = new DataTemplate(LoadTooltipTemplate2);
            var template3 = new DataTemplate(LoadTooltipTemplate3);
            var template4 = new DataTemplate(LoadTooltipTemplate4);

            var templates = new ResourceDictionary();
            templates.Add("template1", template1);
            templates.Add("template2", template2);
            templates.Add("template3", template3);
            templates.Add("template4", template4);

            var grid = new Grid { BindingContext = new StackedArea100ViewModel() };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            Chart = new Syncfusion.Maui.Charts.SfCartesianChart
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(Chart, 0);
            Chart.SetAppTheme<object>(Syncfusion.Maui.Charts.SfCartesianChart.PaletteBrushesProperty,
                resources["PaletteBrushesLight"], resources["PaletteBrushesDark"]);
            resources.Add("ValueConverter", new TooltipValuesConverter());
            Chart.Resources.Add(templates);

            Chart.Title = new Label
            {
                Text = "Methane Emission",
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 16
            };

            XAxis = new CategoryAxis
            {
                IsVisible = true,
                ShowMajorGridLines = false,
                Interval = 2,
                EdgeLabelsDrawingMode = EdgeLabelsDrawingMode.Shift,
                AxisLineStyle = new ChartLineStyle()
            };
            Chart.XAxes.Add(XAxis);

            YAxis = new NumericalAxis
            {
                Minimum = 0,
                Maximum = 100,
                Interval = 20,
                ShowMajorGridLines = true,
                ShowMinorGridLines = false,
                LabelStyle = new ChartAxisLabelStyle { LabelFormat = "0'%" },
                AxisLineStyle = new ChartLineStyle { StrokeWidth = 0 }
            };
            Chart.YAxes.Add(YAxis);

            Chart.Legend = new ChartLegend();

            Chart.Series.Add(CreateSeries("Peru", template1));
            Chart.Series.Add(CreateSeries("Canada", template2));
            Chart.Series.Add(CreateSeries("Ethiopia", template3));
            Chart.Series.Add(CreateSeries("Mali", template4));

            grid.Children.Add(Chart);

            hyperLinkLayout = new HorizontalStackLayout { Margin = new Thickness(5, 5, 0, 0) };
            Grid.SetRow(hyperLinkLayout, 1);
            hyperLinkLayout.Children.Add(new Label
            {
                Text = "Source: ",
                FontSize = 12,
                VerticalOptions = LayoutOptions.Center
            });

            var sourceLink = new Label
            {
                TextColor = Color.FromArgb("#3E8EED"),
                FontSize = 12,
                FontAttributes = FontAttributes.Italic,
                Text = "The World Bank Group",
                VerticalOptions = LayoutOptions.Center
            };
            var tapGesture = new TapGestureRecognizer
            {
                CommandParameter = "https://data.worldbank.org/indicator/EN.ATM.METH.ZG?end=2010&locations=CA-PE-ET-ML&start=2000&view=chart"
            };
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("TapCommand"));
            sourceLink.GestureRecognizers.Add(tapGesture);
            hyperLinkLayout.Children.Add(sourceLink);

            grid.Children.Add(hyperLinkLayout);

            Content = grid;
        }

        /// <summary>
        /// Each series takes X from Year and Y from the property named by country, so the country
        /// string must match a ChartDataModel property name exactly.
        /// </summary>
        private static StackingArea100Series CreateSeries(string country, DataTemplate tooltipTemplate)
        {
            var series = new StackingArea100Series
            {
                XBindingPath = "Year",
                YBindingPath = country,
                EnableAnimation = true,
                Label = country,
                LegendIcon = ChartLegendIconType.SeriesType,
                EnableTooltip = true,
                TooltipTemplate = tooltipTemplate
            };
            series.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("EmissionData"));
            return series;
        }
    }
}
