// Stand-in for Syncfusion.Maui.Sliders: a slider's label as it is created, whose text a handler
// may change.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// A label being created at one of a slider's intervals: a handler may change its text.
    /// </summary>
    public class SliderLabelCreatedEventArgs : EventArgs
    {
        /// <summary>Gets or sets the label's text, the interval's value in the slider's format.</summary>
        public string Text { get; set; } = string.Empty;
    }
}
