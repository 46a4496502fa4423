// Stand-in for Syncfusion.Maui.Gauges: an axis label, the event that lets a handler change a label's
// text as it is created, and the labels that an axis's range and interval give.
using System.Globalization;

namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A label of a gauge's axis: its value on the axis and the text shown there.
    /// </summary>
    public class GaugeLabelInfo
    {
        /// <summary>Gets or sets the label's value on the axis.</summary>
        public double Value { get; set; }

        /// <summary>Gets or sets the label's text.</summary>
        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// Gives a label at the minimum and at every interval up to the maximum; where no interval
        /// is set, about ten steps of 1, 2 or 5 times a power of ten.
        /// </summary>
        internal static List<GaugeLabelInfo> Generate(double minimum, double maximum, double interval)
        {
            if (double.IsNaN(interval) || interval <= 0)
            {
                var rough = (maximum - minimum) / 10;
                var power = Math.Pow(10, Math.Floor(Math.Log10(rough)));
                var fraction = rough / power;
                interval = (fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10) * power;
            }

            var labels = new List<GaugeLabelInfo>();
            for (var index = 0; ; index++)
            {
                var value = Math.Round(minimum + (index * interval), 10);
                if (!(value <= maximum))
                {
                    return labels;
                }

                labels.Add(new GaugeLabelInfo { Value = value, Text = value.ToString(CultureInfo.CurrentCulture) });
                if (!(interval > 0))
                {
                    // An axis whose ends meet has the one label.
                    return labels;
                }
            }
        }
    }

    /// <summary>
    /// A label being created: a handler may change its text.
    /// </summary>
    public class LabelCreatedEventArgs : EventArgs
    {
        /// <summary>Gets or sets the label's text.</summary>
        public string Text { get; set; } = string.Empty;
    }
}
