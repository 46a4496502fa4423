using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The loaders of the tooltip templates that the code-built view of the stacked area sample
    /// makes: one a series, each with the page and the elements whose resources it looks up.
    /// </summary>
    public partial class StackedAreaChart : SampleView
    {
        private sealed partial class OthersTooltipTemplate
        {
            internal StackedAreaChart root;
            internal object[] parentValues;
        }

        private sealed class OrganicTooltipTemplate
        {
            internal StackedAreaChart root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => LoadCard(this.parentValues, "Organic", "series1", "Organic");
        }

        private sealed class FairTradeTooltipTemplate
        {
            internal StackedAreaChart root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => LoadCard(this.parentValues, "FairTrade", "series2", "FairTrade");
        }

        private sealed class VegAlternativesTooltipTemplate
        {
            internal StackedAreaChart root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => LoadCard(this.parentValues, "Veg Alternatives", "series3", "VegAlternatives");
        }

        private static View LoadCard(object[] parentValues, string title, string series, string valuePath)
        {
            var scope = parentValues.OfType<VisualElement>().ToArray();
            return TooltipCard.Create(scope, title, TooltipCard.Find(scope, series + "Light"), TooltipCard.Find(scope, series + "Dark"), "Year", valuePath, " :  {0}");
        }
    }
}
