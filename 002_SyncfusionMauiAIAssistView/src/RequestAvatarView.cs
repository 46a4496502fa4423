using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// View that holds the Avatar for Request item.
    /// </summary>
    public sealed class RequestAvatarView : ContentView
    {
        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestAvatarView"/> class.
        /// </summary>
        public RequestAvatarView()
        {
        }
        #endregion
    }
}
