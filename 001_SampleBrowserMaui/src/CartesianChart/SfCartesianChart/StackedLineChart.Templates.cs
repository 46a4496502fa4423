using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The chart's parts and the tooltip templates that the code-built view of the stacked line
    /// sample keeps and loads: a card for each country with the point's year and GDP growth.
    /// </summary>
    public partial class StackedLineChart : SampleView
    {
        private Syncfusion.Maui.Charts.SfCartesianChart Chart;
        private CategoryAxis XAxis;
        private NumericalAxis YAxis;
        private HorizontalStackLayout hyperLinkLayout;

        private object LoadTooltipTemplate1() => this.LoadCard("UK", "series1Light", "series1Dark", "High");

        private object LoadTooltipTemplate2() => this.CreateUSTooltipTemplate().CreateContent();

        private object LoadTooltipTemplate3() => this.LoadCard("Cameroon", "series3Dark", "series3Dark", "Value");

        private object LoadTooltipTemplate4() => this.CreateChinaTooltipTemplate().CreateContent();

        private View LoadCard(string country, string lightFill, string darkFill, string valuePath)
        {
            VisualElement[] scope = { this.Chart, this };
            return TooltipCard.Create(scope, country, TooltipCard.Find(scope, lightFill), TooltipCard.Find(scope, darkFill), "Name", valuePath, " :  {0}%");
        }
    }
}
