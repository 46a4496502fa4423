namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Represents the class which contains the properties of Syncfusion custom Image.
    /// </summary>
    internal sealed class SfImage : Image
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfImage"/> class.
        /// </summary>
        public SfImage()
        {
            // Uses the runtime type, so the empty style always targets the concrete class.
            this.Style = new Style(this.GetType());
        }
    }
}
