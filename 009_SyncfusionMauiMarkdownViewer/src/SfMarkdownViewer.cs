using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core;
using Syncfusion.Office.Markdown;
using System.Text.RegularExpressions;

namespace Syncfusion.Maui.MarkdownViewer
{
    /// <summary>
    /// Represents a markdown viewer control used for rendering markdown content inside a 
    /// <see cref="SfMarkdownViewer" /> component.
    /// </summary>
    public sealed class SfMarkdownViewer : SfView
    {
        /// <summary>
        /// Gets or sets the markdown source used for rendering the markdown content.
        /// </summary>
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the markdown style settings used for styling the markdown content.
        /// </summary>
        public MarkdownStyleSettings Settings
        {
            get { return (MarkdownStyleSettings)GetValue(SettingsProperty); }
            set { SetValue(SettingsProperty, value); }
        }

        /// <summary>
        /// Represents the method that will handle the hyperlink clicked event.
        /// </summary>
        public event System.EventHandler<MarkdownHyperlinkClickedEventArgs>? HyperlinkClicked;

        /// <summary>
        /// Represents the bindable property that contains the markdown source for the markdown content.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(
            nameof(Source),
            typeof(string),
            typeof(SfMarkdownViewer),
            string.Empty,
            BindingMode.TwoWay,
            propertyChanged: OnMarkdownSourceChanged);

        /// <summary>
        /// Represents the bindable property that contains the markdown style settings for 
        /// the markdown content.
        /// </summary>
        public static readonly BindableProperty SettingsProperty = BindableProperty.Create(
            nameof(Settings),
            typeof(MarkdownStyleSettings),
            typeof(SfMarkdownViewer),
            default(MarkdownStyleSettings),
            BindingMode.TwoWay,
            propertyChanged: OnMarkdownStyleSettingsChanged);

        /// <summary>
        /// The WebView used to render the HTML content.
        /// </summary>
        private readonly WebView? _webView;

        /// <summary>
        /// Holds the plain HTML content of the markdown string without CSS styles.
        /// </summary>
        private string? _plainHTML;
        
        /// <summary>
        /// Flag that indicates if the current content has Mermaid diagrams.
        /// </summary>
        private bool hasMermaid = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfMarkdownViewer"/> class.
        /// </summary>
        public SfMarkdownViewer()
        {
            // Assigning Settings runs OnMarkdownStyleSettingsChanged before the WebView exists.
            // That works because the callback renders only when _plainHTML holds a page, and none
            // exists yet.
            Settings = new MarkdownStyleSettings();
            _webView = new WebView
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };

            // Wire up the navigation event
            _webView.Navigating += WebView_Navigating;
            // The WebView is the control's only child, and every render replaces its Source.
            this.Add(_webView);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SfMarkdownViewer"/> class.
        /// </summary>
        ~SfMarkdownViewer()
        {
            // Detaches the handler that the constructor attached, so the WebView no longer calls
            // back into this instance.
            if (_webView is not null)
            {
                _webView.Navigating -= WebView_Navigating;
            }
        }

        /// <summary>
        /// Retrieves the raw markdown text from the configured source.
        /// The source can be a file path, URL, or in-memory markdown content.
        /// </summary>
        public string GetMarkdownText()
        {
            // A null, empty or whitespace-only Source gives empty text, which GetHtmlText and
            // GetText turn into an empty result. Otherwise the order of tests decides the meaning:
            // a web address wins over a file path, and a string that is neither, such as "#
            // Title", is treated as the markdown itself.
            if (string.IsNullOrWhiteSpace(Source))
            {
                return string.Empty;
            }

            // Check if the source is a URL.
            if (TryGetWebAddress(Source, out var uri))
            {
                using (var httpClient = new HttpClient())
                {
                    // The download blocks the calling thread until the response arrives, which is
                    // why OnMarkdownSourceChanged runs this path inside Task.Run. Request failures
                    // and timeouts surface as HttpRequestException or TaskCanceledException, the
                    // two exceptions that handler catches.
                    string content = httpClient.GetStringAsync(uri).GetAwaiter().GetResult();
                    return content;
                }
            }
            else if (File.Exists(Source))
            {
                // Treat as file path
                return File.ReadAllText(Source);
            }
            else
            {
                // In-memory string
                return Source;
            }
        }

        /// <summary>
        /// Converts the provided markdown text to HTML and applies custom styles if any.
        /// </summary>
        public string GetHtmlText()
        {
            var markdown = GetMarkdownText();

            // The flag is stored on the instance rather than returned, because ApplyScripts reads
            // it later to decide whether to emit the Mermaid script and startup code. It always
            // reflects the most recent call and is false for empty markdown.
            hasMermaid = IsMermaidPresent(markdown);

            if (string.IsNullOrEmpty(markdown))
            {
                return string.Empty;
            }

            MarkdownToHtmlConverter markdownToHtmlConverter = new MarkdownToHtmlConverter();
            // The converter's output is an HTML fragment with no html, head or body. ApplyScripts
            // adds those.
            string html = markdownToHtmlConverter.ToHtml(markdown);

            // Process Mermaid diagrams after Markdown conversion
            if (hasMermaid)
            {
                // Mermaid code blocks that the converter emitted as pre/code elements are
                // rewritten into div elements, which Mermaid.js renders in the page.
                html = ProcessMermaidDiagrams(html);
            }

            return html;
        }

        /// <summary>
        /// Extracts the plain text from the Markdown content.
        /// This removes all Markdown formatting including headers, emphasis, links, etc.
        /// </summary>
        public string GetText()
        {
            var markdown = GetMarkdownText();

            if (string.IsNullOrEmpty(markdown))
            {
                return string.Empty;
            }

            // Unlike GetHtmlText, this does not touch hasMermaid, so calling it never changes what
            // the next ApplyScripts emits.
            return StripMarkdownFormatting(markdown);
        }

        /// <summary>
        /// Called when the binding context changes.
        /// </summary>
        protected sealed override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (Settings is not null)
            {
                // Passes the viewer's binding context down to Settings, so bindings declared on
                // the settings object resolve against the same data as the viewer.
                BindableObject.SetInheritedBindingContext(Settings, BindingContext);
            }
        }

        /// <summary>
        /// Called when the parent is set.
        /// </summary>
        protected sealed override void OnParentSet()
        {
            base.OnParentSet();

            if (Settings is not null)
            {
                // Sets the settings' parent again whenever the viewer is re-parented. This matches
                // what OnMarkdownStyleSettingsChanged does on assignment.
                Settings.Parent = this;
            }
        }

        /// <summary>
        /// Handles changes to the Source property of the MarkdownViewer.
        /// Converts the new source to HTML, wraps it with the scripts and renders it 
        /// to the WebView with the current styles.
        /// </summary>
        /// <param name="bindable">The MarkdownViewer whose Source has changed.</param>
        /// <param name="oldValue">The previous Source value.</param>
        /// <param name="newValue">The new Source value.</param>
        private static async void OnMarkdownSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // If Source is set to null, the pattern match fails and the previously rendered page
            // stays as it is.
            if (bindable is SfMarkdownViewer control && newValue is string source)
            {
                // Only HTTP failures and cancellations are caught here. Other exceptions, such as
                // a file read error, are not handled by this method.
                try
                {
                    // A web address is read off the UI thread; a file or in-memory text is
                    // converted at once.
                    string html = TryGetWebAddress(source, out _) ? await Task.Run(() => control.GetHtmlText()) : control.GetHtmlText();
                    // Drops a result that is already stale. For example, if Source is set to
                    // address A and then to text B before A's download finishes, A's handler
                    // returns here, so the older page cannot overwrite B. For file and in-memory
                    // sources, the conversion runs synchronously, so this test always passes.
                    if (!string.Equals(control.Source, source))
                    {
                        return;
                    }

                    // The wrapped page is cached without CSS, so later style changes can reuse it
                    // through ApplyCssStyles.
                    control._plainHTML = control.ApplyScripts(html);
                    // Rendering happens only here. ApplyCurrentStyles fills the placeholder with
                    // the current CSS and hands the page to the WebView.
                    control.ApplyCurrentStyles();
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
                {
                    // The remote source could not be loaded; keep the current content.
                }
            }
        }

        /// <summary>
        /// Reads a source as an http or https address.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="uri">The address, where the source is one.</param>
        /// <returns>True where the source is a web address.</returns>
        private static bool TryGetWebAddress(string? source, out Uri uri)
        {
            // Only absolute http and https URIs count as web addresses. A null source fails
            // TryCreate. A Windows path such as C:\docs\a.md parses as an absolute file URI but
            // fails the scheme test, so GetMarkdownText treats it as a file path instead.
            return Uri.TryCreate(source, UriKind.Absolute, out uri!) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Called when MarkdownStyleSettings are changed.
        /// </summary>
        /// <param name="bindable">The BindableObject.</param>
        /// <param name="oldValue">The previous value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnMarkdownStyleSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfMarkdownViewer control)
            {
                if (oldValue is MarkdownStyleSettings oldSetting)
                {
                    // Detaching the old object clears its parent and binding context and removes
                    // the handler, so later edits to the old settings no longer restyle this
                    // control.
                    oldSetting.Parent = null;
                    BindableObject.SetInheritedBindingContext(oldSetting, null);
                    oldSetting.PropertyChanged -= control.MarkdownStyleSettings_PropertyChanged;
                }

                if (newValue is MarkdownStyleSettings newSetting)
                {
                    newSetting.Parent = control;
                    BindableObject.SetInheritedBindingContext(newSetting, control.BindingContext);
                    newSetting.PropertyChanged += control.MarkdownStyleSettings_PropertyChanged;
                    // Base CSS is rebuilt before the combined CSS, because the combined CSS is
                    // built after the base. The result ends up in _cssStyle, which ApplyCssStyles
                    // inserts.
                    newSetting.UpdateBaseCss();
                    newSetting.UpdateCombinedCss();

                    // Without a cached page there is nothing to restyle yet. The new CSS is picked
                    // up later by ApplyCurrentStyles when a source finishes loading.
                    if (!string.IsNullOrEmpty(control._plainHTML))
                    {
                        control.ApplyCssStyles(newSetting._cssStyle);
                    }
                }
            }
        }

        /// <summary>
        /// Handles changes to the CSS style properties of the <see cref="MarkdownStyleSettings"/> object.
        /// </summary>
        /// <param name="sender">The settings object sending the event.</param>
        /// <param name="e">Property change event arguments.</param>
        private void MarkdownStyleSettings_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is MarkdownStyleSettings settings)
            {
                // A change to CssStyleRules only needs recombining. Any other property changes the
                // base CSS, so both steps run, base first.
                if (e.PropertyName == MarkdownStyleSettings.CssStyleRulesProperty.PropertyName)
                {
                    settings.UpdateCombinedCss();
                }
                else
                {
                    settings.UpdateBaseCss();
                    settings.UpdateCombinedCss();
                }

                // Every settings property change reloads the whole page in the WebView with the
                // new CSS.
                ApplyCssStyles(settings._cssStyle);
            }
        }

        /// <summary>
        /// Sets the provided HTML content to the WebView control.
        /// </summary>
        private void SetHtmlToWebView(string htmlText)
        {
            // Render the HTML into the WebView.
            _webView!.Source = new HtmlWebViewSource { Html = htmlText };
        }

        /// <summary>
        /// Wraps the HTML content with DOCTYPE, html, head (including scripts and styles), and body tags.
        /// </summary>
        private string ApplyScripts(string htmlText)
        {
            // Builds a complete HTML page around the converted fragment. All page scripts wait for
            // DOMContentLoaded, so they run once the body content exists.
            var builder = new System.Text.StringBuilder();
            builder.AppendLine("<!DOCTYPE html>");
            builder.AppendLine("<html>");
            builder.AppendLine("<head>");
            // Fixes the page at device width and disables zooming, so content wraps to the
            // WebView's width.
            builder.AppendLine("  <meta name='viewport' content='width=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=no'>");
            
            // Include Mermaid for flowchart, sequence and class diagram
            if(hasMermaid)
            {
                // The Mermaid library loads from a remote script address, so diagrams render only
                // when that address can be reached.
                builder.AppendLine("<script src=\"https://cdn.jsdelivr.net/npm/mermaid/dist/mermaid.min.js\"></script>");
            }

            builder.AppendLine("  <script>");
            builder.AppendLine("    document.addEventListener('DOMContentLoaded', function() {");
            
            if(hasMermaid)
            {
                // initMermaid retries every 200 ms until the remote script has defined the mermaid
                // global. It then initializes with startOnLoad and strict security, and after 100
                // ms calls contentLoaded to render the mermaid divs. Initialization errors are
                // logged to the console and are not reported to C#.
                builder.AppendLine("      function initMermaid() {");
                builder.AppendLine("        if (typeof mermaid !== 'undefined') {");
                builder.AppendLine("          try {");
                builder.AppendLine("            mermaid.initialize({");
                builder.AppendLine("              startOnLoad: true,");
                builder.AppendLine("              theme: 'default',");
                builder.AppendLine("              securityLevel: 'strict',");
                builder.AppendLine("              flowchart: { useMaxWidth: true, htmlLabels: true },");
                builder.AppendLine("              sequence: { useMaxWidth: true, wrap: true },");
                builder.AppendLine("              logLevel: 'error'");
                builder.AppendLine("            });");
                builder.AppendLine("            setTimeout(function() { mermaid.contentLoaded(); }, 100);");
                builder.AppendLine("          } catch (e) {");
                builder.AppendLine("            console.error('Mermaid failed:', e);");
                builder.AppendLine("          }");
                builder.AppendLine("        } else {");
                builder.AppendLine("          setTimeout(initMermaid, 200);");
                builder.AppendLine("        }");
                builder.AppendLine("      }");
                builder.AppendLine("      initMermaid();");
            }

            // Hyperlink, table and image scripts
            builder.AppendLine("      var links = document.getElementsByTagName('a');");
            // A click on a link keeps its default navigation, which raises WebView.Navigating.
            // WebView_Navigating then forwards the link to HyperlinkClicked.
            builder.AppendLine("      for (var i = 0; i < links.length; i++) {");
            builder.AppendLine("        links[i].addEventListener('click', function(event) {");
            builder.AppendLine("          // The WebView_Navigating event in C# will handle this URL");
            builder.AppendLine("          // and can decide whether to cancel navigation or not");
            builder.AppendLine("        });");
            builder.AppendLine("      }");


            builder.AppendLine("      var tables = document.getElementsByTagName('table');");
            builder.AppendLine("      for (var i = 0; i < tables.length; i++) {");
            builder.AppendLine("        var table = tables[i];");
            // A table wider than the body is switched to block display with horizontal scrolling,
            // so it scrolls inside the page instead of widening it. Narrower tables keep normal
            // table layout.
            builder.AppendLine("        if (table.offsetWidth > document.body.offsetWidth) {");
            builder.AppendLine("          table.style.display = 'block';");
            builder.AppendLine("          table.style.overflowX = 'auto';");
            builder.AppendLine("        } else {");
            builder.AppendLine("          table.style.display = 'table';");
            builder.AppendLine("          table.style.overflowX = 'hidden';");
            builder.AppendLine("        }");
            builder.AppendLine("      }");

            builder.AppendLine("      var images = document.getElementsByTagName('img');");
            builder.AppendLine("      for (var i = 0; i < images.length; i++) {");
            builder.AppendLine("        var img = images[i];");
            // Images shrink to the page width and keep their aspect ratio through auto height.
            builder.AppendLine("        img.style.maxWidth = '100%';");
            builder.AppendLine("        img.style.height = 'auto';");
            builder.AppendLine("      }");
            
            // Only send the height update after any diagrams are rendered
            if (hasMermaid)
            {
                // With diagrams, the height is read after a 1000 ms delay, so rendered diagrams
                // are included in scrollHeight.
                builder.AppendLine("      setTimeout(function() {");
                builder.AppendLine("        var height = document.body.scrollHeight;");
                builder.AppendLine("        window.location.href = 'app://contentheight/' + height;");
                builder.AppendLine("      }, 1000);");
            }
            else
            {
                builder.AppendLine("      var height = document.body.scrollHeight;");
                builder.AppendLine("      window.location.href = 'app://contentheight/' + height;");
            }
            
            builder.AppendLine("    });");
            builder.AppendLine("  </script>");
            // The style block holds only a placeholder token, so the cached page stays free of CSS
            // and any CSS can be inserted later without rebuilding the page.
            builder.AppendLine("  <style>");
            // Insert a placeholder for the custom CSS styles.
            builder.AppendLine("{{STYLES_PLACEHOLDER}}");
            builder.AppendLine("  </style>");
            builder.AppendLine("</head>");
            builder.AppendLine("<body>");
            builder.AppendLine(htmlText);
            builder.AppendLine("</body>");
            builder.AppendLine("</html>");
            return builder.ToString();
        }

        /// <summary>
        /// Replaces the style placeholder in the plain HTML with the provided CSS styles.
        /// </summary>
        private void ApplyCssStyles(string cssStyle)
        {
            string styledHtml = string.Empty;
            // Every occurrence of the placeholder is replaced, and null CSS becomes an empty style
            // block. With no cached page, an empty HTML source is set on the WebView.
            if (_plainHTML is not null)
            {
                // Replace the placeholder with the new combined CSS.
                styledHtml = _plainHTML.Replace("{{STYLES_PLACEHOLDER}}", cssStyle ?? string.Empty);
            }
            SetHtmlToWebView(styledHtml);
        }

        /// <summary>
        /// Reapplies the CSS styles of the current markdown style settings.
        /// </summary>
        private void ApplyCurrentStyles()
        {
            // When Settings is null, nothing is rendered, even if a page is cached.
            if (Settings is not null)
            {
                ApplyCssStyles(Settings._cssStyle);
            }
        }

        /// <summary>
        /// Handles the navigation event of the WebView to intercept specific app-defined URLs..
        /// </summary>
        /// <remarks>
        /// This method cancels navigation if the URL starts with "app://contentheight/" to prevent unintended navigation.
        /// If a hyperlink event is assigned, the event is triggered.
        /// </remarks>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">Navigation event data containing the requested URL.</param>
        private void WebView_Navigating(object? sender, WebNavigatingEventArgs e)
        {
            // Check if this is the height communication URL
            if (e.Url.StartsWith("app://contentheight/"))
            {
                // Cancelling the height message keeps the current page in the WebView instead of
                // navigating away.
                e.Cancel = true;
                return;
            }

            // Without a subscriber, and for blank, about:blank, data: and file: addresses, the
            // navigation goes ahead unchanged and no event is raised. Only other addresses, such
            // as an http link, reach subscribers.
            if (HyperlinkClicked == null || string.IsNullOrWhiteSpace(e.Url) || e.Url.Equals("about:blank", StringComparison.OrdinalIgnoreCase) || e.Url.StartsWith("data:", StringComparison.OrdinalIgnoreCase) || e.Url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                return;

            // The args start from the current Cancel value. A subscriber sets Cancel to true to
            // keep the viewer on its page, for example when it opens the link itself.
            var args = new MarkdownHyperlinkClickedEventArgs(e.Url, e.Cancel);
            HyperlinkClicked?.Invoke(this, args);

            // Copies the subscriber's decision back, so the WebView follows or blocks the
            // navigation accordingly.
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// Determines if the markdown contains mermaid diagram syntax
        /// </summary>
        private bool IsMermaidPresent(string markdown)
        {
            if (string.IsNullOrEmpty(markdown))
                return false;
                
            // Detection is a plain case-sensitive substring test for a backtick or tilde fence
            // with the mermaid info string. For example, "```mermaid" anywhere in the text sets
            // the flag, but "```Mermaid" does not.
            return markdown.Contains("```mermaid") || markdown.Contains("~~~mermaid");
        }

        /// <summary>
        /// Processes Mermaid diagrams in HTML content post-markdown conversion
        /// </summary>
        private string ProcessMermaidDiagrams(string html)
        {
            // Pattern to find code blocks with mermaid language
            string pattern = "<pre><code\\s+class=\"language-mermaid\">([\\s\\S]*?)</code></pre>";
            
            // The lazy group stops at the nearest closing code/pre pair, so consecutive diagrams
            // stay separate, and Singleline lets a block span lines. Decoding and then encoding
            // once avoids double escaping: a converter output of "A --&gt; B" decodes to "A -->
            // B", is trimmed, and is written back as "A --&gt; B". The browser shows that as text,
            // and Mermaid reads it as the arrow.
            string result = System.Text.RegularExpressions.Regex.Replace(
                html, 
                pattern, 
                match => 
                {
                    // Extract the mermaid code
                    string mermaidCode = match.Groups[1].Value;
                    
                    // Decode HTML entities in the Mermaid code
                    mermaidCode = System.Net.WebUtility.HtmlDecode(mermaidCode);
                    
                    // Trim whitespace
                    mermaidCode = mermaidCode.Trim();
                    
                    // Return a div with the mermaid class which Mermaid.js will process automatically;
                    // the code is entity-encoded as text, and Mermaid.js decodes it when reading the div
                    return $"<div class=\"mermaid\">{System.Net.WebUtility.HtmlEncode(mermaidCode)}</div>";
                },
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | 
                System.Text.RegularExpressions.RegexOptions.Singleline);

            return result;
        }

        /// <summary>
        /// Strips Markdown formatting from text to get plain text content
        /// </summary>
        private string StripMarkdownFormatting(string markdown)
        {
            if (string.IsNullOrEmpty(markdown))
            {
                return string.Empty;
            }

            // Split into lines
            var lines = markdown.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            
            // We'll use this to track whether we're inside a code block
            bool inCodeBlock = false;
            // inList stays true after a list item, so that indented continuation lines and the
            // blank line that ends the list are handled by the continuation branch below.
            bool inList = false;
            
            var plainTextBuilder = new System.Text.StringBuilder();
            
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                // Block markers are tested on the left-trimmed line. Code block lines are appended
                // from the untrimmed line, so their indentation survives.
                var trimmedLine = line.TrimStart();
                
                // Track code blocks - keep their content but remove the ``` markers
                if (trimmedLine.StartsWith("```"))
                {
                    // Each line starting with a backtick fence toggles the code state, and the
                    // fence line itself is dropped. Tilde fences are not tracked, so their content
                    // goes through the inline rules.
                    inCodeBlock = !inCodeBlock;
                    continue;
                }
                
                if (inCodeBlock)
                {
                    plainTextBuilder.AppendLine(line);
                    continue;
                }
                
                // Process headers (lines starting with # through ######)
                if (trimmedLine.StartsWith("#"))
                {
                    // headingLevel holds the position of the first '#'. The loop then skips every
                    // '#' and space after it. For example, "## Setup" gives a contentStart of 3
                    // and the text "Setup". A line of only hashes, such as "###", appends nothing.
                    int headingLevel = line.IndexOf('#');
                    int contentStart = headingLevel;
                    while (contentStart < line.Length && (line[contentStart] == '#' || line[contentStart] == ' '))
                    {
                        contentStart++;
                    }
                    
                    if (contentStart < line.Length)
                    {
                        var headerText = line.Substring(contentStart).Trim();
                        plainTextBuilder.AppendLine(headerText);
                        
                        // Add an empty line after headers for better readability
                        if (i < lines.Length - 1 && !string.IsNullOrWhiteSpace(lines[i + 1]))
                        {
                            plainTextBuilder.AppendLine();
                        }
                    }
                    continue;
                }
                
                // Process block quotes
                if (trimmedLine.StartsWith(">"))
                {
                    // Only the first '>' is removed. For example, "> > nested" becomes "> nested".
                    var quoteContent = trimmedLine.Substring(trimmedLine.IndexOf('>') + 1).Trim();
                    plainTextBuilder.AppendLine(quoteContent);
                    continue;
                }
                
                // Process list items and preserve the text content
                if (trimmedLine.StartsWith("-") || trimmedLine.StartsWith("*") || trimmedLine.StartsWith("+"))
                {
                    // The marker must be followed by whitespace. Because of this, "---" and "***"
                    // fall through to the horizontal rule check, and "*word*" falls through to the
                    // inline rules. For example, "- item" becomes "item".
                    if (trimmedLine.Length > 1 && char.IsWhiteSpace(trimmedLine[1]))
                    {
                        // Unordered list
                        var listItem = trimmedLine.Substring(2).Trim();
                        
                        // Handle task list items
                        if (listItem.StartsWith("[ ]") || listItem.StartsWith("[x]"))
                        {
                            // Only "[ ]" and lowercase "[x]" are removed. For example, "- [x]
                            // Done" becomes "Done", while an item starting "[X]" keeps its marker.
                            listItem = listItem.Substring(3).Trim();
                        }
                        
                        plainTextBuilder.AppendLine(listItem);
                        inList = true;
                        continue;
                    }
                }
                
                // Process ordered list items
                if (System.Text.RegularExpressions.Regex.IsMatch(trimmedLine, @"^\d+\.\s"))
                {
                    // The match covers the digits, the dot and one whitespace character. For
                    // example, "12. Item" matches "12. " (length 4), leaving "Item".
                    var match = System.Text.RegularExpressions.Regex.Match(trimmedLine, @"^\d+\.\s");
                    var listItem = trimmedLine.Substring(match.Length).Trim();
                    plainTextBuilder.AppendLine(listItem);
                    inList = true;
                    continue;
                }
                
                // Handle continuation of list items
                if (inList && (string.IsNullOrWhiteSpace(trimmedLine) || line.StartsWith("    ")))
                {
                    var continuationText = line.TrimStart();
                    if (!string.IsNullOrWhiteSpace(continuationText))
                    {
                        plainTextBuilder.AppendLine(continuationText);
                    }
                    else
                    {
                        inList = false;
                        plainTextBuilder.AppendLine();
                    }
                    continue;
                }
                
                // Reset list state
                inList = false;
                
                // Handle horizontal rules
                if (trimmedLine == "---" || trimmedLine == "***" || trimmedLine == "___")
                {
                    // A horizontal rule becomes one empty line.
                    plainTextBuilder.AppendLine();
                    continue;
                }
                
                // Process regular text with inline formatting
                var processedLine = line;

                // Replace inline code - just remove the backticks
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"`([^`]+)`", "$1");
                
                // Replace bold - keep the text but remove the formatting markers
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"\*\*\*([^*]+)\*\*\*", "$1");
                // The order of replacements matters: triple markers are removed before double, and
                // double before single. Otherwise "***x***" would leave stray asterisks. For
                // example, "**bold** and *it*" becomes "bold and *it*" after the bold pass and
                // "bold and it" after the italic pass.
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"___([^_]+)___", "$1");
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"\*\*([^*]+)\*\*", "$1");
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"__([^_]+)__", "$1");

                // Replace italic - keep the text but remove the formatting markers
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"\*([^*]+)\*", "$1");
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"_([^_]+)_", "$1");
                
                // Replace strikethrough - keep the text but remove the formatting markers
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"~~([^~]+)~~", "$1");
                
                // Replace links - keep the text but remove the formatting markers
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"\[([^\]]+)\]\([^)]+\)", "$1");
                
                // Replace images - keep alt text but remove image markers
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"!\[([^\]]+)\]\([^)]+\)", "$1");
                
                // Replace HTML tags if any
                processedLine = System.Text.RegularExpressions.Regex.Replace(
                    processedLine, @"<[^>]+>", string.Empty);

                // The processed text is appended with any surrounding whitespace it had.
                plainTextBuilder.AppendLine(processedLine);
                
                // Add an empty line after paragraphs for better readability
                if (i < lines.Length - 1 && 
                    string.IsNullOrWhiteSpace(lines[i + 1]) && 
                    !string.IsNullOrWhiteSpace(processedLine))
                {
                    // A paragraph followed by a blank line gets an extra empty line. Together with
                    // that blank line, this can produce three line breaks in a row, which the
                    // cleanup below reduces.
                    plainTextBuilder.AppendLine();
                }
            }

            // Clean up multiple consecutive empty lines
            var result = plainTextBuilder.ToString();
            // With "\n" line endings, runs of three newlines are collapsed to two until none
            // remain. For example, "text\n\n\n\nnext" becomes "text\n\nnext", which leaves at most
            // one empty line between blocks.
            while (result.Contains("\n\n\n"))
            {
                result = result.Replace("\n\n\n", "\n\n");
            }

            // The final trim removes leading and trailing empty lines, along with the indentation
            // of the first line and any trailing spaces on the last.
            return result.Trim();
        }
    }
}
