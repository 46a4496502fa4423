namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// A palette: the brushes that a chart's series or points take in turn. The colour resources
    /// declare each palette as a list of brushes.
    /// </summary>
    public class ChartColorModel : List<Brush>
    {
    }
}
