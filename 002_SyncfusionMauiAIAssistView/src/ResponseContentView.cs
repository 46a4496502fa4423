using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System.Runtime.CompilerServices;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.AIAssistView.Helpers;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents the view that displays response line.
    /// </summary>
    /// <include file='..\..\AIAssistView\AIAssistView.xml' path='Documentation/AssistResponseContentView/ResponseContentView[@name="Constructor"]/*' />
    public sealed class ResponseContentView : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseContentView" /> class.
        /// </summary>
        public ResponseContentView()
        {
        }
    }

}
