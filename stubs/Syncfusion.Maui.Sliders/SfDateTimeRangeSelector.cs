// Stand-in for Syncfusion.Maui.Sliders: a range selector of dates over a content view.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// A range selector that picks a range of dates over its content, such as a chart of the same dates.
    /// </summary>
    public class SfDateTimeRangeSelector : RangeSelectorBase
    {
    }
}
