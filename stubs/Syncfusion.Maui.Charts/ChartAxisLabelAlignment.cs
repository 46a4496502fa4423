// Stand-in for Syncfusion.Maui.Charts: where an axis label stands against its tick.
namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// Where an axis label stands against its tick.
    /// </summary>
    public enum ChartAxisLabelAlignment
    {
        /// <summary>Before the tick.</summary>
        Start,

        /// <summary>Centred on the tick.</summary>
        Center,

        /// <summary>After the tick.</summary>
        End,
    }
}
