using System;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Provides data for the SfRichTextEditor.ImageRequested event
/// </summary>
public class RichTextEditorImageRequestedEventArgs : EventArgs
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RichTextEditorImageRequestedEventArgs"/> class.
    /// </summary>
    public RichTextEditorImageRequestedEventArgs()
    {
    }

    /// <summary>
    /// A handler sets this to true to tell the editor it has supplied the image itself.
    /// </summary>
    public bool IsHandled { get; set; } = false;
}
