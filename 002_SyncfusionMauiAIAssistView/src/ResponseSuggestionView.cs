using Microsoft.Maui.Controls;
using Syncfusion.Maui.Chat;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents the <see cref="ResponseSuggestionView"/> for assist suggestion list.
    /// </summary>
    /// <include file='..\..\AIAssistView\AIAssistView.xml' path='Documentation/AssistResponseSuggestionView/ResponseSuggestionView[@name="Constructor"]/*' />
    public sealed class ResponseSuggestionView : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseSuggestionView" /> class.
        /// </summary>
        public ResponseSuggestionView()
        {
        }
    }
}
