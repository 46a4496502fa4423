using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The tooltip templates that the code-built view of the tooltip sample loads: a card for each
    /// country with the point's year and labour force.
    /// </summary>
    public partial class CartesianTooltip : SampleView
    {
        private object LoadTooltipTemplate1() => this.CreateTooltipTemplate().CreateContent();

        private object LoadTooltipTemplate2()
        {
            VisualElement[] scope = { this.tooltipChart, this };
            return TooltipCard.Create(scope, "Mexico", TooltipCard.Find(scope, "series2Light"), TooltipCard.Find(scope, "series2Dark"), "Value1", "Size", " :  {0}M");
        }
    }
}
