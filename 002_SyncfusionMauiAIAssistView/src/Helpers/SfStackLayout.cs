using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// This class represents a Syncfusion custom StackLayout component.
    /// </summary>
    public sealed class SfStackLayout : StackLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfStackLayout"/> class.
        /// </summary>
        public SfStackLayout()
        {
            // Empty own-type style, so implicit StackLayout styles do not apply.
            this.Style = new Style(typeof(SfStackLayout));
        }
    }
}
