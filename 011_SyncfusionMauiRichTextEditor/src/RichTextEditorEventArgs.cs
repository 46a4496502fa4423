using System;

namespace Syncfusion.Maui.RichTextEditor;
#region EventArgs

/// <summary>
/// Represents the base class for all RichTextEditor event args classes.
/// </summary>
internal class RichTextEditorEventArgs : EventArgs
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RichTextEditorEventArgs"/> class.
    /// </summary>
    internal RichTextEditorEventArgs()
    {
    }
}

/// <summary>
/// Provides data for a content changed event.
/// </summary>
internal class ContentChangedEventArgs : EventArgs
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ContentChangedEventArgs"/> class.
    /// </summary>
    /// <param name="message">The content change message from JavaScript.</param>
    internal ContentChangedEventArgs(object message)
    {
        // The message is stored as given, including null; its shape depends on what the script
        // side sent.
        Message = message;
    }
    
    /// <summary>
    /// Gets the content change message from JavaScript.
    /// </summary>
    internal object Message { get; }
}

/// <summary>
/// Provides data for an event that carries an editor action.
/// </summary>
internal sealed class EditorActionEventArgs : EventArgs
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EditorActionEventArgs"/> class.
    /// </summary>
    /// <param name="action">The editor action.</param>
    internal EditorActionEventArgs(EditorAction action)
    {
        // A null action throws here, so Action is never null in handlers.
        Action = action ?? throw new ArgumentNullException(nameof(action));
    }

    /// <summary>
    /// Gets the editor action.
    /// </summary>
    internal EditorAction Action { get; }
}

/// <summary>
/// Provides data for an event that carries a history action.
/// </summary>
internal sealed class HistoryActionEventArgs : EventArgs
{
    /// <summary>
    /// Initializes a new instance of the <see cref="HistoryActionEventArgs"/> class.
    /// </summary>
    /// <param name="action">The history action.</param>
    internal HistoryActionEventArgs(EditorAction action)
    {
        // As with editor actions, a null history action is rejected at construction.
        Action = action ?? throw new ArgumentNullException(nameof(action));
    }

    /// <summary>
    /// Gets the history action.
    /// </summary>
    internal EditorAction Action { get; }
}

/// <summary>
/// Provides data for an HTML content changed event.
/// </summary>
internal class HtmlContentChangedEventArgs : RichTextEditorEventArgs
{
    /// <summary>
    /// Initializes a new instance of the <see cref="HtmlContentChangedEventArgs"/> class.
    /// </summary>
    /// <param name="oldValue">The HTML content before the change.</param>
    /// <param name="newValue">The HTML content after the change.</param>
    internal HtmlContentChangedEventArgs(string oldValue, string newValue)
    {
        // Both values are normalised to empty strings so comparisons between old and new HTML
        // never meet null.
        OldValue = oldValue ?? string.Empty;
        NewValue = newValue ?? string.Empty;
    }

    /// <summary>
    /// Gets the HTML content before the change.
    /// </summary>
    internal string OldValue { get; }

    /// <summary>
    /// Gets the HTML content after the change.
    /// </summary>
    internal string NewValue { get; }
}

/// <summary>
/// Provides data for a selection changed event.
/// </summary>
internal class SelectionChangedEventArgs : EventArgs
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SelectionChangedEventArgs"/> class.
    /// </summary>
    /// <param name="fullText">The full text of the editor.</param>
    /// <param name="selectionStart">The start index of the selection.</param>
    /// <param name="selectionEnd">The end index of the selection.</param>
    /// <param name="cursorPosition">The cursor position.</param>
    internal SelectionChangedEventArgs(string fullText, int selectionStart, int selectionEnd, int cursorPosition)
    {
        // Negative indices are clamped to zero, but no upper bound or start-before-end order is
        // enforced here; SelectedText handles those cases.
        FullText = fullText ?? string.Empty;
        SelectionStart = Math.Max(0, selectionStart);
        SelectionEnd = Math.Max(0, selectionEnd);
        CursorPosition = Math.Max(0, cursorPosition);
    }

    /// <summary>
    /// Gets the full text of the editor.
    /// </summary>
    internal string FullText { get; }

    /// <summary>
    /// Gets the selected part of the text.
    /// </summary>
    internal string SelectedText
    {
        get
        {
            // An empty text, a start past the end, or an end at or before the start all give an
            // empty selection instead of an exception.
            if (string.IsNullOrEmpty(FullText) || SelectionStart >= FullText.Length || SelectionEnd <= SelectionStart)
            {
                return string.Empty;
            }

            int start = Math.Max(0, SelectionStart);
            // The end is clipped to the text length, so for text "Hello" with start 2 and end 10
            // the result is "llo".
            int end = Math.Min(FullText.Length, SelectionEnd);
            int length = end - start;
            return length > 0 ? FullText.Substring(start, length) : string.Empty;
        }
    }

    /// <summary>
    /// Gets the start index of the selection.
    /// </summary>
    internal int SelectionStart { get; }

    /// <summary>
    /// Gets the end index of the selection.
    /// </summary>
    internal int SelectionEnd { get; }

    /// <summary>
    /// Gets the cursor position.
    /// </summary>
    internal int CursorPosition { get; }

    /// <summary>
    /// Gets a value indicating whether any text is selected.
    /// </summary>
    internal bool HasSelection => SelectionEnd > SelectionStart && !string.IsNullOrEmpty(SelectedText);
}
#endregion
