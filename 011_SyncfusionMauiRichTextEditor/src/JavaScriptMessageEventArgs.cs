using Microsoft.Maui.Controls;
using System;

namespace Syncfusion.Maui.RichTextEditor;
#region EventArgs

/// <summary>
/// Provides data for events resulting from JavaScript message callbacks.
/// </summary>
internal class JavaScriptMessageEventArgs : System.EventArgs
{
    public JavaScriptMessageEventArgs(string message)
    {
        // Null becomes an empty string so handlers can read Message without null checks.
        Message = message ?? string.Empty;
    }

    internal string Message { get; }
}
#endregion
