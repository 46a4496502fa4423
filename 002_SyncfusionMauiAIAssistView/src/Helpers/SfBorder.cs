using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Represents the class which contains the properties of Syncfusion custom class.
    /// </summary>
    internal class SfBorder : Border
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfBorder"/> class.
        /// </summary>
        public SfBorder()
        {
            // Empty own-type style, so implicit Border styles do not apply.
            this.Style = new Style(typeof(SfBorder));
        }
    }
}
