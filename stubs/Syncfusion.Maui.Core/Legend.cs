// Stand-in for Syncfusion.Maui.Core: what the legends of the controls share: where a legend sits,
// and one item of it.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// Where a legend sits beside its control.
    /// </summary>
    public enum LegendPlacement
    {
        /// <summary>Above the control.</summary>
        Top,

        /// <summary>Left of the control.</summary>
        Left,

        /// <summary>Right of the control.</summary>
        Right,

        /// <summary>Below the control.</summary>
        Bottom,
    }

    /// <summary>
    /// One item of a legend: what it stands for, its text and its icon's brush. An item template
    /// binds to it.
    /// </summary>
    public class LegendItem
    {
        /// <summary>
        /// Gets or sets the item's text.
        /// </summary>
        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the brush of the item's icon.
        /// </summary>
        public Brush? IconBrush { get; set; }

        /// <summary>
        /// Gets or sets what the item stands for, such as a chart's series.
        /// </summary>
        public object? Item { get; set; }
    }
}
