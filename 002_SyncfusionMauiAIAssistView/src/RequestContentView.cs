using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// View that holds the info card and text view for Request item.
    /// </summary>
    public sealed class RequestContentView : ContentView
    {
        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestContentView"/> class.
        /// </summary>
        public RequestContentView()
        {
        }
        #endregion
    }
}
