/*
 * Replaces the gauge's computed scale labels with four fixed text labels, placing "Ordered",
 * "Packed", "Shipped" and "Delivered" at the values 5, 10, 15 and 20.
 */
using System.Collections.Generic;

namespace SampleBrowser.Maui.Gauges.SfLinearGauge
{
    public class LinearGaugeTextLabels : Syncfusion.Maui.Gauges.SfLinearGauge
    {
        public override List<Syncfusion.Maui.Gauges.GaugeLabelInfo> GenerateVisibleLabels()
        {
            // A new list is built on each call, so no label objects are shared between calls.
            return new List<Syncfusion.Maui.Gauges.GaugeLabelInfo>
            {
                new Syncfusion.Maui.Gauges.GaugeLabelInfo { Value = 5, Text = "Ordered" },
                new Syncfusion.Maui.Gauges.GaugeLabelInfo { Value = 10, Text = "Packed" },
                new Syncfusion.Maui.Gauges.GaugeLabelInfo { Value = 15, Text = "Shipped" },
                new Syncfusion.Maui.Gauges.GaugeLabelInfo { Value = 20, Text = "Delivered" }
            };
        }
    }
}
