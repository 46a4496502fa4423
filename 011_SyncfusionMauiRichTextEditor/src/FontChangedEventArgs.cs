using System;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Tells that the font manager has changed the selection's font; the new font is read from the
/// page's formatting.
/// </summary>
internal class FontChangedEventArgs : EventArgs
{
}
