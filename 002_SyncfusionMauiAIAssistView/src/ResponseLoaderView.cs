using System.Runtime.CompilerServices;
using Syncfusion.Maui.Chat;
using Microsoft.Maui.Controls;
#if __MACCATALYST__
using Microsoft.Maui.Platform;
#endif

namespace Syncfusion.Maui.AIAssistView
{

    /// <summary>
    /// Represents the view that displays a loading indicator.
    /// </summary>
    /// <include file='..\..\AIAssistView\AIAssistView.xml' path='Documentation/AssistResponseLoaderView/ResponseLoaderView[@name="ConstructorEmpty"]/*' />
    public sealed class ResponseLoaderView : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseLoaderView" /> class.
        /// </summary>
        public ResponseLoaderView()
        {
        }
    }
}
