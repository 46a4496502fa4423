using System;
using System.Text.Json;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
#if __ANDROID__
using Android.Webkit;
#elif __IOS__ || __MACCATALYST__
using WebKit;
#endif

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Handles communication between JavaScript content and the C# control.
/// </summary>
internal class JavaScriptBridge
{
    private readonly WeakReference<WebView> _webViewRef;
    
    /// <summary>
    /// Event raised when a message is received from JavaScript.
    /// </summary>
    internal event EventHandler<JavaScriptMessageEventArgs>? MessageReceived;
    
    /// <summary>
    /// Event raised when content changes in the editor.
    /// </summary>
    internal event EventHandler<ContentChangedEventArgs>? ContentChanged;

    /// <summary>
    /// Event raised when content height changes in the editor.
    /// </summary>
    internal event EventHandler<ContentChangedEventArgs>? ContentHeightChanged;

    /// <summary>
    /// Event raised when the format status changes in the editor.
    /// </summary>
    internal event EventHandler<RichTextEditorFormatChangedEventArgs>? FormatChanged;

    /// <summary>
    /// Event raised when a hyperlink is clicked in the editor.
    /// </summary>
    internal event EventHandler<RichTextEditorHyperlinkClickedEventArgs>? HyperlinkClicked;
    
    /// <summary>
    /// Event raised when the selection changes in the editor.
    /// </summary>
    internal event EventHandler<SelectionChangedEventArgs>? SelectionChanged;
    
    /// <summary>
    /// Event raised when a history action is recorded.
    /// </summary>
    internal event EventHandler<HistoryActionEventArgs>? HistoryActionRequested;
    
    /// <summary>
    /// Event raised when undo is requested from something other than the UI.
    /// </summary>
    internal event EventHandler? UndoRequested;
    
    /// <summary>
    /// Event raised when redo is requested from something other than the UI.
    /// </summary>
    internal event EventHandler? RedoRequested;

    /// <summary>
    /// Event raised when hyperlink format changes.
    /// </summary>
    internal event EventHandler<string>? HyperlinkFormatChanged;

    /// <summary>
    /// Event raised when list format changes.
    /// </summary>
    internal event EventHandler<ListFormattingStatus>? ListFormatChanged;

    /// <summary>
    /// Event raised when a table context menu is requested.
    /// </summary>
    internal event EventHandler<TableContextMenuEventArgs>? TableContextMenuRequested;

    private bool isScriptHandlerAdded = false;

    /// <summary>
    /// Initializes a new instance of the JavaScriptBridge class.
    /// </summary>
    /// <param name="webView">The WebView to bridge with.</param>
    internal JavaScriptBridge(WebView webView)
    {
        _webViewRef = new WeakReference<WebView>(webView ?? throw new ArgumentNullException(nameof(webView)));
        SetupMessageHandlers();
    }

    /// <summary>
    /// Initializes a new instance of the JavaScriptBridge class.
    /// </summary>
    internal JavaScriptBridge()
    {
        
    }

    private void SetupMessageHandlers()
    {
      
        if (_webViewRef == null || !_webViewRef.TryGetTarget(out var webView))
            return;
        
#if IOS || MACCATALYST
        SetupiOSMessageHandler(webView);
#endif
    }

#if IOS || MACCATALYST
    private void SetupiOSMessageHandler(WebView webView)
    {
        webView.Loaded += (s, e) =>
        {
            if (webView.Handler?.PlatformView is WKWebView wkWebView && !isScriptHandlerAdded)
            {
                var messageHandler = new iOSMessageHandler(this);
                wkWebView.Configuration.UserContentController.AddScriptMessageHandler(messageHandler, "jsBridge");
                isScriptHandlerAdded = true;
            }
        };
    }

#endif

    private static bool ParseBooleanResult(string? result)
    {
        if (string.IsNullOrWhiteSpace(result))
            return false;
        
        return bool.TryParse(result.Trim(), out var parsed) && parsed;
    }

    /// <summary>
    /// Processes a message received from JavaScript.
    /// </summary>
    /// <param name="messageJson">The JSON message from JavaScript.</param>
    internal void ProcessMessage(string messageJson)
    {
        OnMessageReceived(new JavaScriptMessageEventArgs(messageJson));
        
        using var document = JsonDocument.Parse(messageJson);
        var root = document.RootElement;
        
        if (root.TryGetProperty("type", out var typeElement))
        {
            var messageType = typeElement.GetString();

            switch (messageType)
            {
                case "formatChanged":
                    if (root.TryGetProperty("data", out var formatData))
                    {
                        HandleFormatChanged(formatData);
                    }
                    break;
                    
                case "selectionChanged":
                    if (root.TryGetProperty("data", out var selectionData))
                    {
                        HandleSelectionChanged(selectionData);
                    }
                    break;
                    
                case "recordAction":
                    if (root.TryGetProperty("data", out var actionData))
                    {
                        HandleHistoryAction(actionData);
                    }
                    break;
                    
                case "performUndo":
                    HandleUndoRequest();
                    break;
                    
                case "performRedo":
                    HandleRedoRequest();
                    break;

                case "hyperlinkFormatChanged":
                    if (root.TryGetProperty("data", out var hyperlinkData))
                    {
                        var getHyperlinkDataString = hyperlinkData.GetRawText();
                        HandleHyperlinkFormatChanged(getHyperlinkDataString);
                    }
                    break;

                case "listFormatChanged":
                    if (root.TryGetProperty("data", out var listFormatData))
                    {
                        HandleListFormatChanged(listFormatData.GetString() ?? string.Empty);
                    }
                    break;

                case "editorFocused":
                    if (root.TryGetProperty("data", out var focusData))
                    {
                        var isFocused = focusData.GetBoolean();
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            if (_webViewRef != null && _webViewRef.TryGetTarget(out var webView))
                            {
                                if (isFocused)
                                {
                                    webView.Focus();
                                }
                                else
                                {
#if __ANDROID__
                                    webView.Unfocus();
#endif
                                }
                            }
                        });
                    }
                    break;

                case "contentChanged":
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ContentChanged?.Invoke(this, new ContentChangedEventArgs(messageJson));
                    });
                    break;

                case "contentHeightChanged":
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ContentHeightChanged?.Invoke(this, new ContentChangedEventArgs(messageJson));
                    });
                    break;

                case "hyperlinkClicked":
                    if (root.TryGetProperty("data", out var hyperlinkElement))
                    {
                        HandleHyperlinkSelected(hyperlinkElement);
                    }
                    break;

                case "tableContextMenu":
                    if (root.TryGetProperty("data", out var tableMenuData))
                    {
                        // Extract x and y coordinates for table context menu
                        var x = tableMenuData.GetProperty("x").GetDouble();
                        var y = tableMenuData.GetProperty("y").GetDouble();
                        TableContextMenuRequested?.Invoke(this, new TableContextMenuEventArgs(x, y));
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Handles format changed messages from JavaScript.
    /// </summary>
    /// <param name="data">The format data element.</param>
    private void HandleFormatChanged(JsonElement data)
    {
        var formatStatus = new RichTextEditorFormatType();
        
        if (data.TryGetProperty("isBold", out var boldElement))
            formatStatus.IsBold = boldElement.GetBoolean();
            
        if (data.TryGetProperty("isItalic", out var italicElement))
            formatStatus.IsItalic = italicElement.GetBoolean();
            
        if (data.TryGetProperty("isUnderline", out var underlineElement))
            formatStatus.IsUnderline = underlineElement.GetBoolean();
            
        if (data.TryGetProperty("isStrikethrough", out var strikethroughElement))
            formatStatus.IsStrikethrough = strikethroughElement.GetBoolean();

        if (data.TryGetProperty("isSubscript", out var subscriptElement))
            formatStatus.IsSubscript = subscriptElement.GetBoolean();
            
        if (data.TryGetProperty("isSuperscript", out var superscriptElement))
            formatStatus.IsSuperscript = superscriptElement.GetBoolean();

        // Handle text color
        if (data.TryGetProperty("textColor", out var textColorElement) && textColorElement.ValueKind == JsonValueKind.String)
        {
            var textColorResult = textColorElement.GetString() ?? string.Empty;
            formatStatus.TextColor = ColorUtilities.ParseRgbString(textColorResult);
        }
        
        // Handle background color
        if (data.TryGetProperty("backgroundColor", out var bgColorElement) && bgColorElement.ValueKind == JsonValueKind.String)
        {
            var bgColorResult = bgColorElement.GetString() ?? string.Empty;
            formatStatus.HighlightedColor = ColorUtilities.ParseRgbString(bgColorResult);
        }

        if (data.TryGetProperty("cursorPosition", out var cursorElement))
            formatStatus.CursorPosition = cursorElement.GetInt32();

        if (data.TryGetProperty("hasSelection", out var selectionElement))
            formatStatus.HasSelection = selectionElement.GetBoolean();

        if (data.TryGetProperty("isInHyperlink", out var isInHyperlinkElement))
            formatStatus.IsHyperlink = isInHyperlinkElement.GetBoolean();

        // Handle font family
        if (data.TryGetProperty("fontFamily", out var fontFamilyElement) && fontFamilyElement.ValueKind == JsonValueKind.String)
        {
            var fontFamilyResult = CleanFontFamilyResult(fontFamilyElement.GetString() ?? "Default");
            if (fontFamilyResult.Contains(','))
            {
                fontFamilyResult = fontFamilyResult.Split(',')[0].Trim();
            }
            formatStatus.FontFamily = fontFamilyResult;
        }

        // Handle font size
        if (data.TryGetProperty("fontSize", out var fontSizeElement) && fontSizeElement.ValueKind == JsonValueKind.String)
        {
            formatStatus.FontSize = fontSizeElement.GetString()?.Replace("px", " pt") ?? "Default";
        }

        // Handle paragraph alignment
        if (data.TryGetProperty("paragraphAlignment", out var alignmentElement) && alignmentElement.ValueKind == JsonValueKind.String)
        {
            var paragraphFormatting = new ParagraphFormattingStatus();
            var alignmentResult = alignmentElement.GetString()?.ToLowerInvariant() ?? "left";
            paragraphFormatting.Alignment = alignmentResult switch
            {
                "center" => SfTextAlignment.Center,
                "right" => SfTextAlignment.Right,
                "justify" => SfTextAlignment.Justify,
                _ => SfTextAlignment.Left
            };
            formatStatus.ParagraphFormatting = paragraphFormatting;
        }

        // Handle block type formatting
        if (data.TryGetProperty("blockType", out var blockTypeElement) && blockTypeElement.ValueKind == JsonValueKind.String)
        {
            var blockFormatting = new BlockFormattingStatus
            {
                BlockType = blockTypeElement.GetString() ?? "paragraph"
            };
            
            if (data.TryGetProperty("headingLevel", out var headingLevelElement))
                blockFormatting.HeadingLevel = headingLevelElement.GetInt32();
                
            if (data.TryGetProperty("isQuotation", out var isQuotationElement))
                blockFormatting.IsQuotation = isQuotationElement.GetBoolean();
                
            if (data.TryGetProperty("isCodeBlock", out var isCodeBlockElement))
                blockFormatting.IsCodeBlock = isCodeBlockElement.GetBoolean();
                
            if (data.TryGetProperty("hasMixedBlocks", out var hasMixedBlocksElement))
                blockFormatting.HasMixedBlocks = hasMixedBlocksElement.GetBoolean();
                
            formatStatus.BlockFormatting = blockFormatting;
        }

        // Handle list formatting
        if (data.TryGetProperty("listType", out var listTypeElement) && listTypeElement.ValueKind == JsonValueKind.String)
        {
            var listFormatting = new ListFormattingStatus
            {
                ListType = listTypeElement.GetString() ?? "none"
            };
            
            if (data.TryGetProperty("listStyle", out var listStyleElement))
                listFormatting.ListStyle = listStyleElement.GetString() ?? "default";
                
            if (data.TryGetProperty("nestingLevel", out var nestingLevelElement))
                listFormatting.NestingLevel = nestingLevelElement.GetInt32();
                
            if (data.TryGetProperty("canIncreaseNesting", out var canIncreaseNestingElement))
                listFormatting.CanIncreaseNesting = canIncreaseNestingElement.GetBoolean();
                
            if (data.TryGetProperty("canDecreaseNesting", out var canDecreaseNestingElement))
                listFormatting.CanDecreaseNesting = canDecreaseNestingElement.GetBoolean();
                
            if (data.TryGetProperty("hasMixedLists", out var hasMixedListsElement))
                listFormatting.HasMixedLists = hasMixedListsElement.GetBoolean();
                
            // Update boolean properties based on list type
            listFormatting.IsOrderedList = listFormatting.ListType.Equals("ol", StringComparison.OrdinalIgnoreCase);
            listFormatting.IsUnorderedList = listFormatting.ListType.Equals("ul", StringComparison.OrdinalIgnoreCase);
            listFormatting.IsInList = listFormatting.IsOrderedList || listFormatting.IsUnorderedList;
            
            formatStatus.ListFormatting = listFormatting;
        }

        MainThread.BeginInvokeOnMainThread(() =>
        {
            FormatChanged?.Invoke(this, new RichTextEditorFormatChangedEventArgs(formatStatus, null));
        });
    }

    /// <summary>
    /// Handles selection changed messages from JavaScript.
    /// </summary>
    /// <param name="data">The selection data element.</param>
    private void HandleSelectionChanged(JsonElement data)
    {
        var text = data.TryGetProperty("text", out var textElement) ? textElement.GetString() ?? string.Empty : string.Empty;
        var start = data.TryGetProperty("start", out var startElement) ? startElement.GetInt32() : 0;
        var end = data.TryGetProperty("end", out var endElement) ? endElement.GetInt32() : 0;
        var length = data.TryGetProperty("length", out var lengthElement) ? lengthElement.GetInt32() : 0;

        MainThread.BeginInvokeOnMainThread(() =>
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(text, start, end, length));
        });
    }

    /// <summary>
    /// Handles history action messages from JavaScript.
    /// </summary>
    /// <param name="data">The action data element.</param>
    private void HandleHistoryAction(JsonElement data)
    {
        var actionTypeStr = data.TryGetProperty("actionType", out var actionTypeElement) ? actionTypeElement.GetString() : null;
        if (string.IsNullOrEmpty(actionTypeStr) || !Enum.TryParse<ActionType>(actionTypeStr, out var actionType))
            return;
            
        var beforeContent = data.TryGetProperty("beforeContent", out var beforeElement) ? beforeElement.GetString() ?? string.Empty : string.Empty;
        var afterContent = data.TryGetProperty("afterContent", out var afterElement) ? afterElement.GetString() ?? string.Empty : string.Empty;
        var beforeCursor = data.TryGetProperty("beforeCursorPosition", out var beforeCursorElement) ? beforeCursorElement.GetInt32() : 0;
        var afterCursor = data.TryGetProperty("afterCursorPosition", out var afterCursorElement) ? afterCursorElement.GetInt32() : 0;
        
        var editorAction = new EditorAction(actionType, beforeContent, afterContent, beforeCursor, afterCursor);
        var eventArgs = new HistoryActionEventArgs(editorAction);
        
        OnHistoryActionRequested(eventArgs);
    }

    /// <summary>
    /// Handles hyperlink selection messages from JavaScript.
    /// </summary>
    /// <param name="hyperlinkElement">The hyperlink data element.</param>
    private void HandleHyperlinkSelected(JsonElement hyperlinkElement)
    {
        if (hyperlinkElement.ValueKind == JsonValueKind.String)
        {
            var hyperlinkJson = hyperlinkElement.GetString();
            if (!string.IsNullOrEmpty(hyperlinkJson))
            {
                using var document = JsonDocument.Parse(hyperlinkJson);
                var root = document.RootElement;
                
                var url = root.TryGetProperty("url", out var urlElement) ? urlElement.GetString() ?? string.Empty : string.Empty;
                var displayText = root.TryGetProperty("text", out var textElement) ? textElement.GetString() ?? string.Empty : string.Empty;

                if (!string.IsNullOrEmpty(url))
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        HyperlinkClicked?.Invoke(this, new RichTextEditorHyperlinkClickedEventArgs(url, displayText));
                    });
                }
            }
        }
    }

    /// <summary>
    /// Handles undo requests from JavaScript.
    /// </summary>
    private void HandleUndoRequest()
    {
        OnUndoRequested();
    }

    /// <summary>
    /// Handles redo requests from JavaScript.
    /// </summary>
    private void HandleRedoRequest()
    {
        OnRedoRequested();
    }

    /// <summary>
    /// Handles hyperlink format changed messages from JavaScript.
    /// </summary>
    private void HandleHyperlinkFormatChanged(string? data)
    {
        OnHyperlinkFormatChanged(data);
    }

    /// <summary>
    /// Handles list format changed messages from JavaScript.
    /// </summary>
    private void HandleListFormatChanged(string listData)
    {
        var listStatus = ParseListFormattingStatus(listData);
        MainThread.BeginInvokeOnMainThread(() =>
        {
            ListFormatChanged?.Invoke(this, listStatus);
        });
    }

    /// <summary>
    /// Parses the list formatting status from JavaScript result.
    /// </summary>
    private static ListFormattingStatus ParseListFormattingStatus(string? result)
    {
        var status = new ListFormattingStatus();
        
        if (string.IsNullOrWhiteSpace(result))
            return status;
            
        var parts = result.Split(':');
        if (parts.Length >= 6)
        {
            status.ListType = parts[0];
            status.ListStyle = parts[1];
            status.NestingLevel = int.TryParse(parts[2], out var nesting) ? Math.Max(0, Math.Min(10, nesting)) : 0;
            status.CanIncreaseNesting = bool.TryParse(parts[3], out var canIncrease) && canIncrease;
            status.CanDecreaseNesting = bool.TryParse(parts[4], out var canDecrease) && canDecrease;
            status.HasMixedLists = bool.TryParse(parts[5], out var hasMixed) && hasMixed;
        }

        // Update boolean properties based on list type
        status.IsOrderedList = status.ListType.Equals("ol", StringComparison.OrdinalIgnoreCase);
        status.IsUnorderedList = status.ListType.Equals("ul", StringComparison.OrdinalIgnoreCase);
        status.IsInList = status.IsOrderedList || status.IsUnorderedList;

        return status;
    }

    /// <summary>
    /// Called when a message is received from JavaScript.
    /// </summary>
    /// <param name="args">Event arguments containing the message.</param>
    protected virtual void OnMessageReceived(JavaScriptMessageEventArgs args)
    {
        MessageReceived?.Invoke(this, args);
    }

    /// <summary>
    /// Called when a history action is requested.
    /// </summary>
    /// <param name="args">Event arguments containing the action.</param>
    protected virtual void OnHistoryActionRequested(HistoryActionEventArgs args)
    {
        HistoryActionRequested?.Invoke(this, args);
    }

    /// <summary>
    /// Called when undo is requested.
    /// </summary>
    protected virtual void OnUndoRequested()
    {
        UndoRequested?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Called when redo is requested.
    /// </summary>
    protected virtual void OnRedoRequested()
    {
        RedoRequested?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnHyperlinkFormatChanged(string? data)
    {
        HyperlinkFormatChanged?.Invoke(this, data);
    }

    /// <summary>
    /// Executes a JavaScript function in the WebView.
    /// </summary>
    /// <param name="script">The JavaScript code to execute.</param>
    /// <returns>The result of the JavaScript execution.</returns>
    internal async Task<string?> ExecuteScriptAsync(string script)
    {
        if (string.IsNullOrEmpty(script) || _webViewRef == null || !_webViewRef.TryGetTarget(out var webView))
            return null;

        string? result = null;

        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            result = await webView.EvaluateJavaScriptAsync(script);
        });

        return result;
    }

    /// <summary>
    /// Sets the HTML content in the editor.
    /// </summary>
    /// <param name="html">The HTML content to set.</param>
    internal async Task SetHtmlContentAsync(string? html, bool isHtmlText, double fontSize)
    {
        var encodedText = JsonSerializer.Serialize(html ?? string.Empty);
        if (encodedText.Contains("\\u003Cspan"))
        {
            if (_webViewRef != null && _webViewRef.TryGetTarget(out var webView))
            {
                double textSize = getHtmlFontSize(fontSize);
                string textcontent = $"<div><font size=\"{textSize}\">{html}</font></div>";
                var escapedTextContent = textcontent.Replace("\\", "\\\\").Replace("`", "\\`").Replace("${", "\\${");

                webView.Eval("editor.innerHTML = `" + escapedTextContent + "`;" );
                string jsCode = @"
                    window.RichTextEditorHistory.currentContent = editor.innerHTML;
                    window.RichTextEditorHistory.currentCursorPosition = window.RichTextEditorHistory.getCurrentCursorPosition();
                ";
                await webView.EvaluateJavaScriptAsync(jsCode);
                await ExecuteScriptAsync("updatePlaceholder();");
            }
        }
        else
        {
            await ExecuteScriptAsync($"setHtmlContent({encodedText}, {isHtmlText.ToString().ToLower()});");
        }
    }

    private double getHtmlFontSize(double pixelSize)
    {
        if (pixelSize <= 8)
            return 1;

        if (pixelSize <= 10)
            return 2;

        if (pixelSize <= 12)
            return 3;

        if (pixelSize <= 14)
            return 4;

        if (pixelSize <= 18)
            return 5;

        if (pixelSize <= 24)
            return 6;

        return 7;
    }

    /// <summary>
    /// Gets the HTML content from the editor.
    /// </summary>
    /// <returns>The HTML content.</returns>
    internal async Task<string> GetHtmlContentAsync()
    {
        var result = await ExecuteScriptAsync("getHtmlContent();");
        if (string.IsNullOrEmpty(result)) return string.Empty;

        var decodedResult = System.Text.RegularExpressions.Regex.Replace(result, 
            @"\\u([0-9A-Fa-f]{4})", 
            match => ((char)System.Convert.ToInt32(match.Groups[1].Value, 16)).ToString());

        return decodedResult;
    }

    /// <summary>
    /// Gets the plain text content from the editor.
    /// </summary>
    /// <returns>The plain text content.</returns>
    internal async Task<string> GetPlainTextAsync()
    {
        var result = await ExecuteScriptAsync("getPlainText();");
        return result ?? string.Empty;
    }

    /// <summary>
    /// Sets the read-only state of the editor.
    /// </summary>
    /// <param name="isReadOnly">True to make the editor read-only; false to enable editing.</param>
    internal async Task SetReadOnlyAsync(bool isReadOnly)
    {
        await ExecuteScriptAsync($"setReadOnly({isReadOnly.ToString().ToLowerInvariant()});");
    }

    /// <summary>
    /// Sets the placeholder text for the editor.
    /// </summary>
    /// <param name="placeholder">The placeholder text to set.</param>
    internal async Task SetPlaceholderAsync(string? placeholder)
    {
        var escapedPlaceholder = JsonSerializer.Serialize(placeholder ?? string.Empty);
        await ExecuteScriptAsync($"setPlaceholder({escapedPlaceholder});");
    }

    /// <summary>
    /// Applies bold formatting to the current selection.
    /// </summary>
    /// <returns>The result of the format operation.</returns>
    internal async Task<string?> FormatBoldAsync()
    {
        return await ExecuteScriptAsync("window.RichTextEditorFormatting.formatBold();");
    }

    /// <summary>
    /// Applies italic formatting to the current selection.
    /// </summary>
    /// <returns>The result of the format operation.</returns>
    internal async Task<string?> FormatItalicAsync()
    {
        return await ExecuteScriptAsync("window.RichTextEditorFormatting.formatItalic();");
    }

    /// <summary>
    /// Applies underline formatting to the current selection.
    /// </summary>
    /// <returns>The result of the format operation.</returns>
    internal async Task<string?> FormatUnderlineAsync()
    {
        return await ExecuteScriptAsync("window.RichTextEditorFormatting.formatUnderline();");
    }
    
    /// <summary>
    /// Gets the current formatting status by checking selection state.
    /// </summary>
    /// <returns>A JSON string containing the formatting status.</returns>
    internal async Task<string?> GetFormattingStatusAsync()
    {
        return await ExecuteScriptAsync("JSON.stringify(window.RichTextEditorFormatting.getFormattingStatus());");
    }
    
    /// <summary>
    /// Toggles formatting based on a command type string.
    /// </summary>
    /// <param name="formatType">The format type to toggle ("bold", "italic", "underline").</param>
    /// <returns>The result of the format operation.</returns>
    internal async Task<string?> ToggleFormatAsync(string formatType)
    {
        var escapedFormatType = JsonSerializer.Serialize(formatType ?? string.Empty);
        return await ExecuteScriptAsync($"window.RichTextEditorFormatting.toggleFormat({escapedFormatType});");
    }



    /// <summary>
    /// Restores the editor state including content and cursor position.
    /// </summary>
    /// <param name="content">The content to restore.</param>
    /// <param name="cursorPosition">The cursor position to set.</param>
    /// <returns>True if restoration was successful, false otherwise.</returns>
    internal async Task<bool> RestoreEditorStateAsync(string? content, int cursorPosition)
    {
        var escapedContent = content?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r") ?? string.Empty;
        var script = $"window.restoreEditorState('{escapedContent}', {cursorPosition})";
        var result = await ExecuteScriptAsync(script);
        
        return ParseBooleanResult(result);
    }

    /// <summary>
    /// Sets whether history recording is enabled or disabled.
    /// </summary>
    /// <param name="enabled">Whether history recording should be enabled.</param>
    internal async Task SetHistoryRecordingAsync(bool enabled)
    {
        var script = "window.setHistoryRecording(" + enabled.ToString().ToLower() + ")";
        await ExecuteScriptAsync(script);
    }

    /// <summary>
    /// Clears the history state.
    /// </summary>
    internal async Task ClearHistoryStateAsync()
    {
        var script = "window.clearHistoryState()";
        await ExecuteScriptAsync(script);
    }

    /// <summary>
    /// Removes all formatting from the selected text or current line.
    /// </summary>
    internal async Task<string?> RemoveFormatAsync()
    {
        return await ExecuteScriptAsync("window.RichTextEditorFormatting.removeFormat();");
    }
    
    /// <summary>
    /// Sets the font family for the selected text or current line.
    /// </summary>
    /// <param name="fontFamily">The font family to apply.</param>
    internal async Task<string?> SetFontFamilyAsync(string fontFamily)
    {
        var escapedFontFamily = JsonSerializer.Serialize(fontFamily ?? string.Empty);
        return await ExecuteScriptAsync($"window.setFontFamily({escapedFontFamily});");
    }

    private static string CleanFontFamilyResult(string fontFamilyResult)
    {
        if (string.IsNullOrWhiteSpace(fontFamilyResult))
            return "default";
            
        var result = fontFamilyResult.Trim().Trim('"', '\'');
        
        if (result.Contains(','))
        {
            result = result.Split(',')[0].Trim().Trim('"', '\'');
        }
        
        return string.IsNullOrWhiteSpace(result) ? "default" : result;
    }

    /// <summary>
    /// Sets the font size for the selected text or current line.
    /// </summary>
    /// <param name="fontSize">The font size to apply.</param>
    internal async Task<string?> SetFontSizeAsync(string fontSize)
    {
        var escapedFontSize = JsonSerializer.Serialize(fontSize ?? string.Empty);
        return await ExecuteScriptAsync($"window.setFontSize({escapedFontSize});");
    }

    /// <summary>
    /// Gets the current font family from the selected text or current line.
    /// </summary>
    internal async Task<string?> GetCurrentFontFamilyAsync()
    {
        return await ExecuteScriptAsync("window.getCurrentFontFamily();");
    }

    /// <summary>
    /// Gets the current font size from the selected text or current line.
    /// </summary>
    internal async Task<string?> GetCurrentFontSizeAsync()
    {
        return await ExecuteScriptAsync("window.getCurrentFontSize();");
    }

    /// <summary>
    /// Sets the default font family for the editor.
    /// </summary>
    /// <param name="fontFamily">The default font family to set.</param>
    internal async Task SetDefaultFontFamilyAsync(string fontFamily)
    {
        var escapedFontFamily = JsonSerializer.Serialize(fontFamily ?? string.Empty);
        await ExecuteScriptAsync($"window.setDefaultFontFamily({escapedFontFamily});");
    }

    /// <summary>
    /// Sets the default font size for the editor.
    /// </summary>
    /// <param name="fontSize">The default font size to set.</param>
    internal async Task SetDefaultFontSizeAsync(string fontSize)
    {
        var escapedFontSize = JsonSerializer.Serialize(fontSize ?? string.Empty);
        await ExecuteScriptAsync($"window.setDefaultFontSize({escapedFontSize});");
    }

    /// <summary>
    /// Applies strikethrough formatting to the current selection.
    /// </summary>
    /// <returns>The result of the format operation.</returns>
    internal async Task<string?> FormatStrikethroughAsync()
    {
        return await ExecuteScriptAsync("window.RichTextEditorFormatting.formatStrikethrough();");
    }

    /// <summary>
    /// Applies subscript formatting to the current selection.
    /// </summary>
    /// <returns>The result of the format operation.</returns>
    internal async Task<string?> FormatSubscriptAsync()
    {
        return await ExecuteScriptAsync("window.RichTextEditorFormatting.formatSubscript();");
    }

    /// <summary>
    /// Applies superscript formatting to the current selection.
    /// </summary>
    /// <returns>The result of the format operation.</returns>
    internal async Task<string?> FormatSuperscriptAsync()
    {
        return await ExecuteScriptAsync("window.RichTextEditorFormatting.formatSuperscript();");
    }

    /// <summary>
    /// Applies text color formatting to the current selection.
    /// </summary>
    /// <param name="color">The color value in RGB format.</param>
    /// <returns>The result of the format operation.</returns>
    internal async Task<string?> FormatTextColorAsync(string color)
    {
        var escapedColor = JsonSerializer.Serialize(color ?? string.Empty);
        return await ExecuteScriptAsync($"window.RichTextEditorFormatting.formatTextColor({escapedColor});");
    }

    /// <summary>
    /// Applies background color formatting to the current selection.
    /// </summary>
    /// <param name="color">The color value in RGB format.</param>
    /// <returns>The result of the format operation.</returns>
    internal async Task<string?> FormatBackgroundColorAsync(string color)
    {
        var escapedColor = JsonSerializer.Serialize(color ?? string.Empty);
        return await ExecuteScriptAsync($"window.RichTextEditorFormatting.formatBackgroundColor({escapedColor});");
    }

    /// <summary>
    /// Sets the Enter key mode for the editor.
    /// </summary>
    /// <param name="mode">The Enter key mode ("p", "br", or "div").</param>
    /// <returns>The result of the operation.</returns>
    internal async Task<string?> SetEnterKeyModeAsync(string mode)
    {
        var escapedMode = JsonSerializer.Serialize(mode ?? "p");
        return await ExecuteScriptAsync($"window.setEnterKeyMode({escapedMode});");
    }

    /// <summary>
    /// Gets the current Enter key mode of the editor.
    /// </summary>
    /// <returns>The current Enter key mode.</returns>
    internal async Task<string?> GetEnterKeyModeAsync()
    {
        return await ExecuteScriptAsync("window.getEnterKeyMode();");
    }

    internal void Dispose()
    {
        if (_webViewRef != null && _webViewRef.TryGetTarget(out var webView))
        {
#if IOS || MACCATALYST
            if (webView.Handler?.PlatformView is WKWebView wkWebView)
            {
                wkWebView.Configuration.UserContentController.RemoveAllScriptMessageHandlers();
            }
#endif
        }

        FormatChanged = null;
        SelectionChanged = null;
        UndoRequested = null;
        RedoRequested = null;
        HyperlinkFormatChanged = null;
    }

#if IOS || MACCATALYST
    internal class iOSMessageHandler : WKScriptMessageHandler
    {
        private readonly WeakReference<JavaScriptBridge> _bridgeRef;

        internal iOSMessageHandler(JavaScriptBridge bridge)
        {
            _bridgeRef = new WeakReference<JavaScriptBridge>(bridge);
        }
        public override void DidReceiveScriptMessage(WKUserContentController userContentController, WKScriptMessage message)
        {
            if (_bridgeRef.TryGetTarget(out var bridge))
            {
                var messageBody = message.Body?.ToString();
                if (!string.IsNullOrEmpty(messageBody))
                {
                    bridge.ProcessMessage(messageBody);
                }
            }
        }
    }
#endif
}
