using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Loads the editor's page into its web view, joins the page to a <see cref="RichTextEditor.JavaScriptBridge"/>,
/// and reads and writes the document through it.
/// </summary>
internal class RichTextEditorManager : IDisposable
{
    // The page posts a message by navigating to "rtebridge:message?" followed by the escaped
    // message; such a navigation carries the message and goes nowhere.
    private const string MessagePrefix = "rtebridge:message?";

    private const string PageResource = "Syncfusion.Maui.RichTextEditor.Resources.RichTextEditor.html";

    private WebView? _webView;

    /// <summary>
    /// Initializes a new instance of the <see cref="RichTextEditorManager"/> class.
    /// </summary>
    /// <param name="editor">The editor whose document the manager keeps.</param>
    internal RichTextEditorManager(SfRichTextEditor editor)
    {
        ArgumentNullException.ThrowIfNull(editor);
    }

    /// <summary>
    /// Gets the bridge to the page, once the manager is initialized.
    /// </summary>
    internal JavaScriptBridge? JavaScriptBridge { get; private set; }

    /// <summary>
    /// Gives the web view the editor's page and joins the page's messages to a new bridge.
    /// </summary>
    /// <param name="webView">The web view that shows the document.</param>
    internal void Initialize(WebView webView)
    {
        _webView = webView;
        JavaScriptBridge = new JavaScriptBridge(webView);
        webView.Navigating += OnWebViewNavigating;

        using var stream = typeof(RichTextEditorManager).Assembly.GetManifestResourceStream(PageResource)!;
        using var reader = new StreamReader(stream);
        webView.Source = new HtmlWebViewSource { Html = reader.ReadToEnd() };
    }

    /// <summary>
    /// Gets the document as HTML.
    /// </summary>
    /// <returns>The HTML, or an empty string when the page gives none.</returns>
    internal Task<string> GetHtmlContentAsync() => JavaScriptBridge?.GetHtmlContentAsync() ?? Task.FromResult(string.Empty);

    /// <summary>
    /// Gets the document's plain text.
    /// </summary>
    /// <returns>The text, or an empty string when the page gives none.</returns>
    internal Task<string> GetRawString() => JavaScriptBridge?.GetPlainTextAsync() ?? Task.FromResult(string.Empty);

    /// <summary>
    /// Replaces the document.
    /// </summary>
    /// <param name="content">The new content.</param>
    /// <param name="isHtml">Whether the content is HTML rather than plain text.</param>
    /// <param name="fontSize">The editor's default font size.</param>
    /// <returns>A task that completes when the page has the content.</returns>
    internal Task UpdateHtmlContentAsync(string content, bool isHtml, double fontSize) =>
        JavaScriptBridge?.SetHtmlContentAsync(content, isHtml, fontSize) ?? Task.CompletedTask;

    /// <summary>
    /// Sets the text shown while the document is empty.
    /// </summary>
    /// <param name="placeholder">The placeholder text.</param>
    /// <returns>A task that completes when the page shows it.</returns>
    internal Task UpdatePlaceholderAsync(string placeholder) => JavaScriptBridge?.SetPlaceholderAsync(placeholder) ?? Task.CompletedTask;

    /// <summary>
    /// Makes the document read-only or editable.
    /// </summary>
    /// <param name="isReadOnly">Whether the document is read-only.</param>
    /// <returns>A task that completes when the page has the state.</returns>
    internal Task UpdateReadOnlyStateAsync(bool isReadOnly) => JavaScriptBridge?.SetReadOnlyAsync(isReadOnly) ?? Task.CompletedTask;

    /// <inheritdoc/>
    public void Dispose()
    {
        if (_webView != null)
        {
            _webView.Navigating -= OnWebViewNavigating;
            _webView = null;
        }

        JavaScriptBridge = null;
    }

    private void OnWebViewNavigating(object? sender, WebNavigatingEventArgs e)
    {
        if (e.Url != null && e.Url.StartsWith(MessagePrefix, StringComparison.OrdinalIgnoreCase))
        {
            e.Cancel = true;
            JavaScriptBridge?.ProcessMessage(Uri.UnescapeDataString(e.Url.Substring(MessagePrefix.Length)));
        }
    }
}
