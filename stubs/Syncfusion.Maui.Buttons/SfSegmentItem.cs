// Stand-in for Syncfusion.Maui.Buttons: one segment of a segmented control, as its items give it.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A segment's text and background.
    /// </summary>
    public class SfSegmentItem
    {
        /// <summary>Gets or sets the segment's text.</summary>
        public string Text { get; set; } = string.Empty;

        /// <summary>Gets or sets the segment's background.</summary>
        public Brush? Background { get; set; }
    }
}
