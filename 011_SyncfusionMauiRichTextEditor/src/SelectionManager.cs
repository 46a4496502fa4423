using System;
using System.Threading.Tasks;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Moves the page's selection and caret, and tells when it has moved them.
/// </summary>
internal class SelectionManager : IDisposable
{
    private JavaScriptBridge? _javaScriptBridge;

    /// <summary>
    /// Occurs when the manager has moved the selection.
    /// </summary>
    internal event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

    /// <summary>
    /// Sets the bridge through which the selection is moved.
    /// </summary>
    /// <param name="javaScriptBridge">The bridge to the page.</param>
    internal void SetJavaScriptBridge(JavaScriptBridge javaScriptBridge)
    {
        _javaScriptBridge = javaScriptBridge;
    }

    /// <summary>
    /// Selects the text between two positions of the plain text.
    /// </summary>
    /// <param name="start">The first position selected.</param>
    /// <param name="end">The position after the last one selected.</param>
    /// <returns><c>true</c> when the page selected the range.</returns>
    internal Task<bool> SetSelectionAsync(int start, int end) => SelectAsync(start, end);

    /// <summary>
    /// Puts the caret at a position of the plain text.
    /// </summary>
    /// <param name="position">The caret's position.</param>
    /// <returns><c>true</c> when the page moved the caret.</returns>
    internal Task<bool> SetCursorPositionAsync(int position) => SelectAsync(position, position);

    /// <inheritdoc/>
    public void Dispose()
    {
        SelectionChanged = null;
        _javaScriptBridge = null;
    }

    private async Task<bool> SelectAsync(int start, int end)
    {
        if (_javaScriptBridge == null)
            return false;

        var result = await _javaScriptBridge.ExecuteScriptAsync($"window.setEditorSelection({start}, {end})");
        if (!bool.TryParse(result?.Trim(), out var selected) || !selected)
            return false;

        var text = await _javaScriptBridge.GetPlainTextAsync();
        SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(text, start, end, end));
        return true;
    }
}
