using Syncfusion.Maui.Gauges;

namespace SampleBrowser.Maui.Gauges.SfRadialGauge
{
    /// <summary>
    /// The axis of the custom scale sample: its labels are not evenly spaced in value. The first
    /// step is 10 and every step after is 10 more than the one before (0, 10, 30, 60, 100, 150 on
    /// a 0 to 150 axis), so low values are read finely and high values coarsely.
    /// </summary>
    public class RadialAxisExt : RadialAxis
    {
        /// <summary>
        /// Gives a label at the minimum and after each growing step, up to the maximum.
        /// </summary>
        /// <returns>The labels of the custom scale.</returns>
        public override List<GaugeLabelInfo> GenerateVisibleLabels()
        {
            var labels = new List<GaugeLabelInfo>();
            var step = 10d;
            for (var value = this.Minimum; value <= this.Maximum; value += step, step += 10)
            {
                labels.Add(new GaugeLabelInfo { Value = value, Text = value.ToString(System.Globalization.CultureInfo.CurrentCulture) });
            }

            return labels;
        }
    }
}
