using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Makes the blocks of the page's selection headings or paragraphs, and reads their kind.
/// </summary>
internal class HeadingManager : IDisposable
{
    private readonly JavaScriptBridge _javaScriptBridge;

    /// <summary>
    /// Initializes a new instance of the <see cref="HeadingManager"/> class.
    /// </summary>
    /// <param name="javaScriptBridge">The bridge to the page.</param>
    internal HeadingManager(JavaScriptBridge javaScriptBridge)
    {
        _javaScriptBridge = javaScriptBridge ?? throw new ArgumentNullException(nameof(javaScriptBridge));
    }

    /// <summary>
    /// Occurs when the manager has changed the blocks' kind.
    /// </summary>
    internal event EventHandler<BlockFormattingStatus>? BlockFormatChanged;

    /// <summary>
    /// Makes the blocks headings of a level from 1 to 4; a level outside is brought into it.
    /// </summary>
    /// <param name="level">The heading level.</param>
    /// <returns><c>true</c> when the page changed the blocks.</returns>
    internal Task<bool> FormatHeadingAsync(int level) => FormatBlockAsync(new HeadingInfo(level));

    /// <summary>
    /// Makes the blocks plain paragraphs.
    /// </summary>
    /// <returns><c>true</c> when the page changed the blocks.</returns>
    internal Task<bool> FormatParagraphAsync() => FormatBlockAsync(new HeadingInfo(0));

    /// <summary>
    /// Reads the kind of the blocks at the page's selection.
    /// </summary>
    /// <returns>Their kind; a plain paragraph when the page gives none.</returns>
    internal async Task<BlockFormattingStatus> GetCurrentBlockFormatAsync()
    {
        var json = await _javaScriptBridge.ExecuteScriptAsync("JSON.stringify(window.getCurrentBlockFormat())");
        if (string.IsNullOrWhiteSpace(json))
            return new BlockFormattingStatus();

        using var document = JsonDocument.Parse(json);
        var data = document.RootElement;
        var status = new BlockFormattingStatus(
            data.TryGetProperty("headingLevel", out var level) && level.ValueKind == JsonValueKind.Number ? level.GetInt32() : 0,
            data.TryGetProperty("isQuotation", out var quotation) && quotation.ValueKind == JsonValueKind.True,
            data.TryGetProperty("isCodeBlock", out var code) && code.ValueKind == JsonValueKind.True);
        status.HasMixedBlocks = data.TryGetProperty("hasMixedBlocks", out var mixed) && mixed.ValueKind == JsonValueKind.True;
        return status;
    }

    /// <inheritdoc/>
    public void Dispose()
    {
        BlockFormatChanged = null;
    }

    private async Task<bool> FormatBlockAsync(HeadingInfo heading)
    {
        var result = await _javaScriptBridge.ExecuteScriptAsync($"window.formatBlock('{heading.TagName}')");
        if (!bool.TryParse(result?.Trim(), out var formatted) || !formatted)
            return false;

        BlockFormatChanged?.Invoke(this, new BlockFormattingStatus(heading.Level));
        return true;
    }
}
