namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    /// <summary>
    /// The range of the "Concave" gauge: a band whose middle width is below zero, so that its edges
    /// curve in toward the axis between its wide ends.
    /// </summary>
    public class CustomLinearRange : Syncfusion.Maui.Gauges.LinearRange
    {
    }
}
