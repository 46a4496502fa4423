using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Turns the paragraphs of the page's selection into lists and back, and passes on the list
/// status that the page reports.
/// </summary>
internal class ListManager : IDisposable
{
    private readonly JavaScriptBridge _javaScriptBridge;

    /// <summary>
    /// Initializes a new instance of the <see cref="ListManager"/> class.
    /// </summary>
    /// <param name="javaScriptBridge">The bridge to the page.</param>
    internal ListManager(JavaScriptBridge javaScriptBridge)
    {
        _javaScriptBridge = javaScriptBridge ?? throw new ArgumentNullException(nameof(javaScriptBridge));
    }

    /// <summary>
    /// Occurs when the list status at the selection changes.
    /// </summary>
    internal event EventHandler<ListFormattingStatus>? ListFormatChanged;

    /// <summary>
    /// Toggles a numbered list.
    /// </summary>
    /// <param name="listStyle">The CSS list style, or null for the default numbers.</param>
    /// <returns><c>true</c> when the page changed the list.</returns>
    internal Task<bool> InsertOrderedListAsync(string? listStyle) => ToggleListAsync("insertOrderedList", listStyle);

    /// <summary>
    /// Toggles a bulleted list.
    /// </summary>
    /// <param name="listStyle">The CSS list style, or null for the default bullets.</param>
    /// <returns><c>true</c> when the page changed the list.</returns>
    internal Task<bool> InsertUnorderedListAsync(string? listStyle) => ToggleListAsync("insertUnorderedList", listStyle);

    /// <summary>
    /// Passes on the list status that the page reported.
    /// </summary>
    /// <param name="listStatus">The status.</param>
    internal void OnListFormatChanged(ListFormattingStatus listStatus)
    {
        ListFormatChanged?.Invoke(this, listStatus);
    }

    /// <inheritdoc/>
    public void Dispose()
    {
        ListFormatChanged = null;
    }

    private async Task<bool> ToggleListAsync(string function, string? listStyle)
    {
        var result = await _javaScriptBridge.ExecuteScriptAsync($"window.{function}({JsonSerializer.Serialize(listStyle)})");
        return bool.TryParse(result?.Trim(), out var changed) && changed;
    }
}
