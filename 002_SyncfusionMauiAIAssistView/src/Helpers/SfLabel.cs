namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Represents the class which contains the properties of Syncfusion custom Label.
    /// </summary>
    public class SfLabel : Label
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfLabel"/> class.
        /// </summary>
        public SfLabel()
        {
            // Empty own-type style, so implicit Label styles do not apply.
            this.Style = new Style(typeof(SfLabel));
        }
    }
}
