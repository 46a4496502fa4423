using System;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Applies character formatting to the page's selection and reads the formatting there.
/// </summary>
internal class FormattingManager : IDisposable
{
    private readonly JavaScriptBridge _javaScriptBridge;

    /// <summary>
    /// Initializes a new instance of the <see cref="FormattingManager"/> class.
    /// </summary>
    /// <param name="javaScriptBridge">The bridge to the page.</param>
    internal FormattingManager(JavaScriptBridge javaScriptBridge)
    {
        _javaScriptBridge = javaScriptBridge ?? throw new ArgumentNullException(nameof(javaScriptBridge));
    }

    /// <summary>
    /// Occurs when formatting applied through the manager has changed the selection's format.
    /// </summary>
    internal event EventHandler<RichTextEditorFormatChangedEventArgs>? FormatChanged;

    internal Task<bool> FormatBoldAsync() => ApplyAsync(_javaScriptBridge.FormatBoldAsync());

    internal Task<bool> FormatItalicAsync() => ApplyAsync(_javaScriptBridge.FormatItalicAsync());

    internal Task<bool> FormatUnderlineAsync() => ApplyAsync(_javaScriptBridge.FormatUnderlineAsync());

    internal Task<bool> FormatStrikethroughAsync() => ApplyAsync(_javaScriptBridge.FormatStrikethroughAsync());

    internal Task<bool> FormatSubscriptAsync() => ApplyAsync(_javaScriptBridge.FormatSubscriptAsync());

    internal Task<bool> FormatSuperscriptAsync() => ApplyAsync(_javaScriptBridge.FormatSuperscriptAsync());

    internal Task<bool> RemoveFormatAsync() => ApplyAsync(_javaScriptBridge.RemoveFormatAsync());

    internal Task<bool> ToggleFormatAsync(string formatType) => ApplyAsync(_javaScriptBridge.ToggleFormatAsync(formatType));

    /// <summary>
    /// Colours the selection's text; the page takes the colour as a CSS rgba() value.
    /// </summary>
    /// <param name="color">The colour.</param>
    /// <returns><c>true</c> when the page applied it.</returns>
    internal Task<bool> FormatTextColorAsync(Color color) => ApplyAsync(_javaScriptBridge.FormatTextColorAsync(ColorUtilities.ToRgbaString(color)));

    /// <summary>
    /// Highlights the selection's text; the page takes the colour as a CSS rgba() value.
    /// </summary>
    /// <param name="color">The colour.</param>
    /// <returns><c>true</c> when the page applied it.</returns>
    internal Task<bool> FormatBackgroundColorAsync(Color color) => ApplyAsync(_javaScriptBridge.FormatBackgroundColorAsync(ColorUtilities.ToRgbaString(color)));

    /// <summary>
    /// Brings the selection's formatting to the given one, changing only what differs.
    /// </summary>
    /// <param name="format">The formatting wanted.</param>
    /// <returns><c>true</c> when every change was applied.</returns>
    internal async Task<bool> FormatTextAsync(RichTextEditorFormatType format)
    {
        var current = await GetFormattingStatusAsync();
        var applied = true;
        if (format.IsBold != current.IsBold) applied &= await FormatBoldAsync();
        if (format.IsItalic != current.IsItalic) applied &= await FormatItalicAsync();
        if (format.IsUnderline != current.IsUnderline) applied &= await FormatUnderlineAsync();
        if (format.IsStrikethrough != current.IsStrikethrough) applied &= await FormatStrikethroughAsync();
        if (format.IsSubscript != current.IsSubscript) applied &= await FormatSubscriptAsync();
        if (format.IsSuperscript != current.IsSuperscript) applied &= await FormatSuperscriptAsync();
        if (format.TextColor != null && !format.TextColor.Equals(current.TextColor)) applied &= await FormatTextColorAsync(format.TextColor);
        if (format.HighlightedColor != null && !format.HighlightedColor.Equals(current.HighlightedColor)) applied &= await FormatBackgroundColorAsync(format.HighlightedColor);
        return applied;
    }

    /// <summary>
    /// Reads the formatting at the page's selection.
    /// </summary>
    /// <returns>The formatting; the default formatting when the page gives none.</returns>
    internal async Task<RichTextEditorFormatType> GetFormattingStatusAsync()
    {
        var status = new RichTextEditorFormatType();
        var json = await _javaScriptBridge.GetFormattingStatusAsync();
        if (string.IsNullOrWhiteSpace(json))
            return status;

        using var document = JsonDocument.Parse(json);
        var data = document.RootElement;
        status.IsBold = Flag(data, "isBold");
        status.IsItalic = Flag(data, "isItalic");
        status.IsUnderline = Flag(data, "isUnderline");
        status.IsStrikethrough = Flag(data, "isStrikethrough");
        status.IsSubscript = Flag(data, "isSubscript");
        status.IsSuperscript = Flag(data, "isSuperscript");
        status.IsHyperlink = Flag(data, "isInHyperlink");
        if (Text(data, "textColor") is string textColor)
            status.TextColor = ColorUtilities.ParseRgbString(textColor);
        if (Text(data, "backgroundColor") is string backgroundColor)
            status.HighlightedColor = ColorUtilities.ParseRgbString(backgroundColor);
        if (Text(data, "fontFamily") is string fontFamily)
            status.FontFamily = fontFamily.Split(',')[0].Trim().Trim('"', '\'');
        if (Text(data, "fontSize") is string fontSize)
            status.FontSize = fontSize.Replace("px", " pt");
        if (Text(data, "paragraphAlignment") is string alignment)
            status.ParagraphFormatting = new ParagraphFormattingStatus { Alignment = Enum.TryParse<SfTextAlignment>(alignment, true, out var value) ? value : SfTextAlignment.Left };
        if (data.TryGetProperty("headingLevel", out var level) && level.ValueKind == JsonValueKind.Number)
            status.BlockFormatting = new BlockFormattingStatus(level.GetInt32());
        if (Text(data, "listType") is string listType)
            status.ListFormatting = new ListFormattingStatus { ListType = listType, IsOrderedList = listType == "ol", IsUnorderedList = listType == "ul", IsInList = listType is "ol" or "ul" };

        return status;
    }

    /// <summary>
    /// Sets the element that the Enter key starts in the page.
    /// </summary>
    /// <param name="behavior">The element: a paragraph, a div or a line break.</param>
    /// <returns>A task that completes when the page has the mode.</returns>
    internal Task SetEnterKeyModeAsync(RichTextEditorEnterKeyBehavior behavior) =>
        _javaScriptBridge.SetEnterKeyModeAsync(behavior.ToString().ToLowerInvariant());

    /// <inheritdoc/>
    public void Dispose()
    {
        FormatChanged = null;
    }

    private async Task<bool> ApplyAsync(Task<string?> command)
    {
        var result = await command;
        if (!bool.TryParse(result?.Trim(), out var applied) || !applied)
            return false;

        FormatChanged?.Invoke(this, new RichTextEditorFormatChangedEventArgs(await GetFormattingStatusAsync(), null));
        return true;
    }

    private static bool Flag(JsonElement data, string name) =>
        data.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.True;

    private static string? Text(JsonElement data, string name) =>
        data.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
}
