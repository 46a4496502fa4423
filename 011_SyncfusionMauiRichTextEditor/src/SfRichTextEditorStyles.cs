using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// The editor's theme styles. The editor and its toolbar settings follow their theme keys
    /// through dynamic resources of their own, so the dictionary holds no style.
    /// </summary>
    internal class SfRichTextEditorStyles : ResourceDictionary
    {
    }
}
