using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The tooltip templates that the code-built view of the 100% stacked area sample loads: a
    /// card for each country with the point's year and methane emission.
    /// </summary>
    public partial class StackedArea100Chart : SampleView
    {
        private object LoadTooltipTemplate1() => this.CreatePeruTooltip();

        private object LoadTooltipTemplate2() => this.LoadCard("Canada", "series2");

        private object LoadTooltipTemplate3() => this.LoadCard("Ethiopia", "series3");

        private object LoadTooltipTemplate4() => this.LoadCard("Mali", "series4");

        private View LoadCard(string country, string series)
        {
            VisualElement[] scope = { this.Chart, this };
            return TooltipCard.Create(scope, country, TooltipCard.Find(scope, series + "Light"), TooltipCard.Find(scope, series + "Dark"), "Year", country, " :  {0}");
        }
    }
}
