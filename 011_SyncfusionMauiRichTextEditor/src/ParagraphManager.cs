using System;
using System.Threading.Tasks;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Aligns and indents the paragraphs of the page's selection, and keeps their status.
/// </summary>
internal class ParagraphManager : IDisposable
{
    private readonly JavaScriptBridge _javaScriptBridge;
    private readonly ParagraphFormattingStatus _status = new ParagraphFormattingStatus();

    /// <summary>
    /// Initializes a new instance of the <see cref="ParagraphManager"/> class.
    /// </summary>
    /// <param name="javaScriptBridge">The bridge to the page.</param>
    internal ParagraphManager(JavaScriptBridge javaScriptBridge)
    {
        _javaScriptBridge = javaScriptBridge ?? throw new ArgumentNullException(nameof(javaScriptBridge));
    }

    /// <summary>
    /// Occurs when the manager has changed the paragraphs' alignment or indent.
    /// </summary>
    internal event EventHandler<ParagraphFormattingStatus>? ParagraphFormatChanged;

    internal Task<bool> AlignLeftAsync() => AlignAsync(SfTextAlignment.Left);

    internal Task<bool> AlignCenterAsync() => AlignAsync(SfTextAlignment.Center);

    internal Task<bool> AlignRightAsync() => AlignAsync(SfTextAlignment.Right);

    internal Task<bool> AlignJustifyAsync() => AlignAsync(SfTextAlignment.Justify);

    /// <summary>
    /// Indents the paragraphs one level more.
    /// </summary>
    /// <returns><c>true</c> when the page indented them.</returns>
    internal Task<bool> IncreaseIndentAsync() => IndentAsync("window.increaseIndent()");

    /// <summary>
    /// Indents the paragraphs one level less; at level 0 nothing changes.
    /// </summary>
    /// <returns><c>true</c> when the page outdented them.</returns>
    internal Task<bool> DecreaseIndentAsync() => _status.CanDecreaseIndent ? IndentAsync("window.decreaseIndent()") : Task.FromResult(false);

    /// <inheritdoc/>
    public void Dispose()
    {
        ParagraphFormatChanged = null;
    }

    private async Task<bool> AlignAsync(SfTextAlignment alignment)
    {
        var result = await _javaScriptBridge.ExecuteScriptAsync($"window.setAlignment('{alignment.ToString().ToLowerInvariant()}')");
        if (!bool.TryParse(result?.Trim(), out var aligned) || !aligned)
            return false;

        _status.Alignment = alignment;
        ParagraphFormatChanged?.Invoke(this, _status.Clone());
        return true;
    }

    // The page answers with the paragraphs' indent level after the change.
    private async Task<bool> IndentAsync(string script)
    {
        var result = await _javaScriptBridge.ExecuteScriptAsync(script);
        if (!int.TryParse(result?.Trim(), out var level))
            return false;

        _status.IndentLevel = Math.Max(0, level);
        _status.CanDecreaseIndent = _status.IndentLevel > 0;
        ParagraphFormatChanged?.Invoke(this, _status.Clone());
        return true;
    }
}
