using System;
using System.Text.RegularExpressions;
using System.Text.Json;
using System.Web;
using System.Threading.Tasks;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Class HyperlinkManager.
/// </summary>
internal class HyperlinkManager : IDisposable
{
    #region Field
    private readonly JavaScriptBridge _javaScriptBridge;
    private bool _disposed = false;
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="HyperlinkManager"/> class.
    /// </summary>
    /// <param name="javaScriptBridge">The JavaScript bridge.</param>
    internal HyperlinkManager(JavaScriptBridge javaScriptBridge)
    {
        // A null bridge fails here, so the methods below never see one.
        _javaScriptBridge = javaScriptBridge ?? throw new ArgumentNullException(nameof(javaScriptBridge));
    }
    #endregion

    #region Event
    /// <summary>
    /// Event triggered when hyperlink format changes.
    /// </summary>
    internal event EventHandler<RichTextEditorFormatChangedEventArgs>? HyperlinkFormatChanged;
    #endregion

    #region Public Methods

    /// <summary>
    /// Inserts a hyperlink at the current cursor position or replaces selected text.
    /// </summary>
    /// <param name="url">The URL for the hyperlink.</param>
    /// <param name="text">The display text for the hyperlink.</param>
    /// <param name="title">Optional title/tooltip for the hyperlink.</param>
    internal async Task<bool> InsertHyperlinkAsync(string url, string text, string? title = null)
    {
        if (string.IsNullOrWhiteSpace(url))
            throw new ArgumentException("URL cannot be null or empty.", nameof(url));
        if (string.IsNullOrWhiteSpace(text))
            throw new ArgumentException("Text cannot be null or empty.", nameof(text));

        var hyperlinkInfo = new HyperlinkInfo(url, text, title);
        // Checked after the blank checks, so a blank URL is reported as empty rather than as
        // malformed.
        if (!hyperlinkInfo.IsValid)
            throw new ArgumentException($"Invalid URL format: {url}", nameof(url));

        // Record change BEFORE modification for proper undo functionality
        await RecordHyperlinkChangeAsync();

        // Each value is embedded inside single quotes in the script, so only the escaped forms
        // from HyperlinkInfo are used.
        string normalizedUrl = hyperlinkInfo.GetEscapedUrl();
        string escapedText = hyperlinkInfo.GetEscapedText();
        string escapedTitle = hyperlinkInfo.GetEscapedTitle();

        // Call JavaScript to insert hyperlink
        string script = string.IsNullOrEmpty(escapedTitle) ? $"window.RichTextEditorHyperlink.insertHyperlink('{normalizedUrl}', '{escapedText}')" : $"window.RichTextEditorHyperlink.insertHyperlink('{normalizedUrl}', '{escapedText}', '{escapedTitle}')";

        var result = await _javaScriptBridge.ExecuteScriptAsync(script);

        bool success = ParseBooleanResult(result);
        // Listeners are notified only when the page reports success. A false or unreadable result
        // returns false without an event.
        if (success)
        {
            await TriggerHyperlinkChangeNotificationAsync();
        }

        return success;
    }

    /// <summary>
    /// Edits the URL of the hyperlink at the current cursor position.
    /// </summary>
    /// <param name="newUrl">The new URL for the hyperlink.</param>
    /// <param name="title">Optional new title/tooltip for the hyperlink.</param>
    internal async Task<bool> EditHyperlinkAsync(string text, string newUrl, string? oldUrl = null, string? title = null)
    {
        if (string.IsNullOrWhiteSpace(newUrl))
            throw new ArgumentException("URL cannot be null or empty.", nameof(newUrl));
        if (string.IsNullOrWhiteSpace(text))
            throw new ArgumentException("Text cannot be null or empty.", nameof(text));

        // With no old URL this targets the link at the cursor. With one, it uses the overload that
        // carries both URLs, so the page can find the link by text or old URL.
        var hyperlinkInfo = string.IsNullOrEmpty(oldUrl) ? new HyperlinkInfo(newUrl, text, title) : new HyperlinkInfo(text, oldUrl, newUrl, title);

        if (!hyperlinkInfo.IsValid)
            throw new ArgumentException($"Invalid URL format: {newUrl}", nameof(newUrl));

        // Record change BEFORE modification for proper undo functionality
        await RecordHyperlinkChangeAsync();

        string normalizedNewUrl = hyperlinkInfo.GetEscapedNewUrl();
        string normalizedOldUrl = hyperlinkInfo.GetEscapedOldUrl();
        string escapedText = hyperlinkInfo.GetEscapedText();
        string escapedTitle = hyperlinkInfo.GetEscapedTitle();

        // Call JavaScript to edit hyperlink
        string titleArg = string.IsNullOrEmpty(escapedTitle) ? string.Empty : $", '{escapedTitle}'";
        string script = string.IsNullOrEmpty(oldUrl) ? $"window.RichTextEditorHyperlink.editHyperlink('{normalizedNewUrl}', '{escapedText}'{titleArg})" : $"window.RichTextEditorHyperlink.replaceHyperlinkByTextOrUrl('{escapedText}', '{normalizedOldUrl}','{normalizedNewUrl}'{titleArg})";

        var result = await _javaScriptBridge.ExecuteScriptAsync(script);
        bool success = ParseBooleanResult(result);
        if (success)
        {
            await TriggerHyperlinkChangeNotificationAsync();
        }

        return success;
    }

    /// <summary>
    /// Removes the hyperlink at the current cursor position, keeping the text.
    /// </summary>
    internal async Task<bool> RemoveHyperlinkAsync(string? text = null, string? Url = null)
    {
        // Record change BEFORE modification for proper undo functionality
        await RecordHyperlinkChangeAsync();

        string script;
        // Both text and URL are needed to remove a link by match. If either is missing, the link
        // at the cursor is removed instead.
        if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(Url))
        {
            var hyperlinkInfo = new HyperlinkInfo(Url, text);

            if (!hyperlinkInfo.IsValid)
                throw new ArgumentException($"Invalid URL format: {text}", nameof(Url));

            string normalizedUrl = hyperlinkInfo.GetEscapedUrl();
            string escapedText = hyperlinkInfo.GetEscapedText();

            // Call JavaScript to remove hyperlink
            script = $"window.RichTextEditorHyperlink.removeHyperlinkByTextOrUrl('{escapedText}','{normalizedUrl}')";
        }
        else
        {
            // Call JavaScript to remove hyperlink
            script = "window.RichTextEditorHyperlink.removeHyperlink()";
        }
        var result = await _javaScriptBridge.ExecuteScriptAsync(script);

        bool success = ParseBooleanResult(result);
        if (success)
        {
            await TriggerHyperlinkChangeNotificationAsync();
        }

        return success;
    }

    /// <summary>
    /// Gets information about the hyperlink at the current cursor position.
    /// </summary>
    internal async Task<HyperlinkInfo?> GetHyperlinkInfoAsync()
    {
        string script = "window.RichTextEditorHyperlink.getHyperlinkInfo()";
        var result = await _javaScriptBridge.ExecuteScriptAsync(script);
        return ParseHyperlinkInfo(result);
    }

    /// <summary>
    /// Checks if the cursor is currently positioned within a hyperlink.
    /// </summary>
    internal async Task<bool> IsInHyperlinkAsync()
    {
        string script = "window.RichTextEditorHyperlink.isInHyperlink()";
        var result = await _javaScriptBridge.ExecuteScriptAsync(script);
        return ParseBooleanResult(result);
    }

    /// <summary>
    /// Validates if the provided URL is properly formatted.
    /// </summary>
    internal static bool ValidateUrl(string url) => HyperlinkInfo.ValidateUrl(url);

    /// <summary>
    /// Handles hyperlink format change notifications from JavaScript.
    /// </summary>
    /// <param name="hyperlinkData">The hyperlink data from JavaScript.</param>
    internal void OnHyperlinkFormatChanged(string hyperlinkData)
    {
        // Blank notifications are dropped without raising the event. A payload that parses to no
        // url still raises it, as a non-link state.
        if (string.IsNullOrWhiteSpace(hyperlinkData)) return;

        var hyperlinkInfo = ParseHyperlinkInfo(hyperlinkData);
        var formatStatus = new RichTextEditorFormatType();

        if (hyperlinkInfo != null)
        {
            formatStatus.IsHyperlink = true;
            formatStatus.HyperlinkInfo = hyperlinkInfo;
        }

        var eventArgs = new RichTextEditorFormatChangedEventArgs(formatStatus, null);
        // Same event as after an edit, but built from data pushed by the page instead of a fresh
        // query.
        HyperlinkFormatChanged?.Invoke(this, eventArgs);
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Parses a boolean result from JavaScript.
    /// </summary>
    /// <param name="result">The JavaScript result.</param>
    private static bool ParseBooleanResult(string? result)
    {
        if (string.IsNullOrWhiteSpace(result)) return false;
        // Only a literal true or false, ignoring case and surrounding whitespace, is accepted.
        // Anything else, including a quoted "true", counts as failure.
        return bool.TryParse(result.Trim(), out bool value) && value;
    }

    /// <summary>
    /// Parses hyperlink info from JavaScript result.
    /// </summary>
    /// <param name="result">The JavaScript result.</param>
    private static HyperlinkInfo? ParseHyperlinkInfo(string? result)
    {
        if (string.IsNullOrWhiteSpace(result) || result.Trim() == "null") return null;

        // Remove quotes if present and unescape
        string jsonStr = result;
        if (result.StartsWith("\"") && result.EndsWith("\""))
        {
            // A result wrapped in quotes is treated as a JSON string literal and unwrapped once.
            // If deserializing gives null, the raw result is kept.
            jsonStr = System.Text.Json.JsonSerializer.Deserialize<string>(result) ?? result;
        }

        if (jsonStr == "null" || string.IsNullOrWhiteSpace(jsonStr)) return null;

        var info = new HyperlinkInfo();

        // Simple JSON parsing for hyperlink properties. A script's result keeps its quotes escaped;
        // a pushed message, unescaped above, has plain quotes.
        var urlMatch = System.Text.RegularExpressions.Regex.Match(jsonStr, @"\\?""url\\?"":\\?""([^""]*?)\\?""");
        if (urlMatch.Success)
        {
            // The captured values are HTML-decoded, so entities sent from the page come back as
            // plain characters.
            info.Url = HttpUtility.HtmlDecode(urlMatch.Groups[1].Value);
        }

        var textMatch = System.Text.RegularExpressions.Regex.Match(jsonStr, @"\\?""text\\?"":\\?""([^""]*?)\\?""");
        if (textMatch.Success)
        {
            info.Text = HttpUtility.HtmlDecode(textMatch.Groups[1].Value);
        }

        var titleMatch = System.Text.RegularExpressions.Regex.Match(jsonStr, @"\\?""title\\?"":\\?""([^""]*?)\\?""");
        // An empty title is left unset instead of being stored as an empty string.
        if (titleMatch.Success && !string.IsNullOrEmpty(titleMatch.Groups[1].Value))
        {
            info.Title = HttpUtility.HtmlDecode(titleMatch.Groups[1].Value);
        }

        // A payload without a url counts as "not in a hyperlink", even if text or title were
        // found, so callers get null rather than a partial info.
        return string.IsNullOrEmpty(info.Url) ? null : info;
    }

    /// <summary>
    /// Records a hyperlink change for undo/redo functionality.
    /// </summary>
    private async Task RecordHyperlinkChangeAsync()
    {
        if (_javaScriptBridge == null) return;

        await System.Threading.Tasks.Task.CompletedTask;
    }

    /// <summary>
    /// Triggers hyperlink change notification.
    /// </summary>
    private async Task TriggerHyperlinkChangeNotificationAsync()
    {
        // Small delay to ensure all DOM updates are complete
        await Task.Delay(50);

        var hyperlinkInfo = await GetHyperlinkInfoAsync();
        var formatStatus = new RichTextEditorFormatType();

        if (hyperlinkInfo != null)
        {
            formatStatus.IsHyperlink = true;
            formatStatus.HyperlinkInfo = hyperlinkInfo;
        }

        var eventArgs = new RichTextEditorFormatChangedEventArgs(formatStatus, null);
        // Raised even when no link is under the cursor. Then IsHyperlink stays at its default and
        // HyperlinkInfo is not set, so listeners can clear their link state.
        HyperlinkFormatChanged?.Invoke(this, eventArgs);
    }
    #endregion
    #region Disposal

    /// <summary>
    /// Releases all resources used by the HyperlinkManager.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes the HyperlinkManager and releases managed resources.
    /// </summary>
    /// <param name="disposing">Indicates whether the method is called from Dispose or from finalizer.</param>
    protected virtual void Dispose(bool disposing)
    {
        // Repeated Dispose calls do nothing after the first.
        if (!_disposed)
        {
            if (disposing)
            {
                // Unsubscribe from events to prevent memory leaks
                HyperlinkFormatChanged = null;
            }
            _disposed = true;
        }
    }

    #endregion
}
