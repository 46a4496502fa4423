using Microsoft.Maui.Controls.Shapes;
using Path = Microsoft.Maui.Controls.Shapes.Path;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The chart and the templates that the code-built view of the legend sample loads: each
    /// legend item shows its series' icon path in the series' colour beside its label, and each
    /// series' tooltip is a card with the series' name and the point's category and value.
    /// </summary>
    public partial class CartesianLegend : SampleView
    {
        private Syncfusion.Maui.Charts.SfCartesianChart tooltipChart;

        private object LoadLegendTemplate()
        {
            var converter = (IValueConverter)this.Resources["ValueConverter"];
            var icon = new Path { Scale = 0.5, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };
            icon.SetBinding(Path.DataProperty, new Binding("Item", converter: new StringToPathConverter(), converterParameter: "PathData"));
            icon.SetBinding(Shape.FillProperty, new Binding("IconBrush", converter: (IValueConverter)this.tooltipChart.Resources["brushToColor"]));
            var label = new Label { FontSize = 13, VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: "Label"));
            Grid.SetColumn(label, 1);
            return new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Auto) }, ColumnSpacing = 5, Children = { icon, label } };
        }

        private object LoadTemplate1() => this.CreateTooltipTemplate().CreateContent();

        private object LoadTemplate2() => this.LoadCard("Car", "#234A76");

        private object LoadTemplate3() => this.LoadDataTemplate().CreateContent();

        private object LoadTemplate4() => this.LoadCard("Bus", "#DD6031");

        private View LoadCard(string title, string color)
        {
            var fill = new SolidColorBrush(Color.FromArgb(color));
            return TooltipCard.Create(new VisualElement[] { this.tooltipChart, this }, title, fill, fill, "Name", "Value", " :  {0}");
        }
    }
}
