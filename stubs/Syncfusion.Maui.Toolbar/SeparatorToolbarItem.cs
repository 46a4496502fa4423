// Stand-in for Syncfusion.Maui.Toolbar: a line between toolbar items, with its stroke kept as set; it can't be tapped.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// A line between toolbar items.
    /// </summary>
    public class SeparatorToolbarItem : BaseToolbarItem
    {
        /// <summary>Gets or sets the line's brush.</summary>
        public Brush? Stroke { get; set; }

        /// <summary>Gets or sets the line's thickness.</summary>
        public double StrokeThickness { get; set; } = 1;
    }
}
