/*
 * Opens the AI assist view's Markdown sample, or a bare SfMarkdownViewer, on the UI thread, and
 * checks the HTML the viewer hands its WebView. Answered taps an offered topic and waits for the
 * reply, which every sample test builds on. The tests cover rendering, style settings, link
 * handling, Mermaid blocks and file sources. The page is always read back through the WebView's
 * HtmlWebViewSource, and navigation is simulated through the host's web view.
 */
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.MarkdownViewer;
using Xunit;
using static SampleBrowser.Maui.Tests.AppThread;
using AssistView = Syncfusion.Maui.AIAssistView.SfAIAssistView;

namespace SampleBrowser.Maui.Tests
{
    public class MarkdownViewerTests
    {
        /// <summary>
        /// The raw string covers a heading, emphasis, a link, a list, a fenced C# block with a
        /// "&lt;" to escape, and a table, for the rendering test.
        /// </summary>
        private const string Document = """
            # Release notes

            Some *new* and **bold** words, with a [guide](https://example.com/guide).

            - first
            - second

            ```csharp
            var x = 1 < 2;
            ```

            | Name | Size |
            | --- | --- |
            | Grid | 12 |
            """;

        // Opens the Markdown sample, taps an offered topic and waits for its response, as a user would.
        private static (SamplePage Page, IAssistItem Response, SfMarkdownViewer Viewer) Answered()
        {
            var page = (SamplePage)HostPlatform.Open(HostPlatform.Start(), "AIAssistView", "Markdown");
            var view = page.GetVisualTreeDescendants().OfType<AssistView>().First();
            var topic = page.GetVisualTreeDescendants().OfType<Label>().First(label => label.Text == "List the steps to bake bread");
            // The tap goes to the label's grandparent view, not to the label itself.
            HostPlatform.Tap((View)topic.Parent.Parent);
            Assert.Equal("List the steps to bake bread", view.AssistItems[0].Text);
            // The tap adds the request at once; WaitFor blocks until the response arrives as the
            // second item.
            WaitFor(() => view.AssistItems.Count == 2);
            var viewer = page.GetVisualTreeDescendants().OfType<SfMarkdownViewer>().Single();
            return (page, view.AssistItems[1], viewer);
        }

        /// <summary>
        /// The viewer is expected to hold exactly one WebView among its children.
        /// </summary>
        private static WebView WebViewOf(SfMarkdownViewer viewer) => viewer.Children.OfType<WebView>().Single();

        /// <summary>
        /// The cast throws if the WebView's source is anything other than HTML text.
        /// </summary>
        private static string Page(SfMarkdownViewer viewer) => ((HtmlWebViewSource)WebViewOf(viewer).Source).Html;

        [Fact]
        public void TheSampleShowsItsOfflineResponseThroughTheViewer()
        {
            OnUiThread(() =>
            {
                var (_, response, viewer) = Answered();

                Assert.StartsWith("The AI service can't be reached", response.Text);
                // The viewer's Source is the response text itself, so the page is rendered from
                // what the assist item holds.
                Assert.Equal(response.Text, viewer.Source);
                Assert.Contains("<p>The AI service can't be reached", Page(viewer));
                Assert.Contains("pre, code { background: #F7F2FB; }", Page(viewer));

                // The page reports its height, and the sample's behavior fits the viewer to it.
                HostWebView.Of(WebViewOf(viewer)).Navigate("app://contentheight/184");
                Assert.Equal(184, viewer.HeightRequest);
            });
        }

        [Fact]
        public void MarkdownBecomesStyledBlocksAndFollowsTheText()
        {
            OnUiThread(() =>
            {
                var (_, response, viewer) = Answered();

                ((AssistItem)response).Text = Document;

                // Only the item's text was replaced, yet the page now shows Document, so the
                // viewer follows the response's text.
                var page = Page(viewer);
                Assert.Contains("<h1>Release notes</h1>", page);
                Assert.Contains("<p>Some <em>new</em> and <strong>bold</strong> words, with a <a href=\"https://example.com/guide\">guide</a>.</p>", page);
                Assert.Contains("<ul>\n<li>first</li>\n<li>second</li>\n</ul>", page);
                // The "<" inside the code block is escaped as &lt; and the language becomes a
                // class on the code element.
                Assert.Contains("<pre><code class=\"language-csharp\">var x = 1 &lt; 2;\n</code></pre>", page);
                Assert.Contains("<th>Name</th>", page);
                Assert.Contains("<td>Grid</td>", page);
                Assert.Contains("font-weight: 700; line-height: 39px; color: #1C1B1F; font-size: 28px", page);
                Assert.Contains("td { font-family: 'Roboto'; font-style: normal; font-weight: 400; line-height: 20px; letter-spacing: 0.25px; mix-blend-mode: normal; color: #1C1B1F; font-size: 14px }", page);
                // GetText strips inline markup and keeps the table as source lines. Line endings
                // are normalized first, so the check does not depend on the platform.
                Assert.Equal("Release notes\n\nSome new and bold words, with a guide.\n\nfirst\nsecond\n\nvar x = 1 < 2;\n\n| Name | Size |\n| --- | --- |\n| Grid | 12 |", viewer.GetText().Replace("\r\n", "\n"));

                // A web address that can't be read leaves the page as it was.
                viewer.Source = "http://localhost:1/notes.md";
                Assert.Contains("<h1>Release notes</h1>", Page(viewer));
            });
        }

        [Fact]
        public void ChangingAStyleSettingRestylesThePage()
        {
            OnUiThread(() =>
            {
                var (_, _, viewer) = Answered();
                var settings = viewer.Settings;

                // A single setting change must restyle the page without a new Source.
                settings.H1Color = "#B3261E";
                Assert.Contains("color: #B3261E; font-size: 28px", Page(viewer));

                // Free rules win declaration by declaration and keep the others of their selector.
                settings.CssStyleRules = "h1 { font-size: 40px }";
                Assert.Contains("font-weight: 700; line-height: 39px; color: #B3261E; font-size: 40px", Page(viewer));

                // ResetToDefaults restores the default heading color and also drops the free rule,
                // bringing back 28px.
                settings.ResetToDefaults();
                Assert.Contains("color: #1C1B1F; font-size: 28px", Page(viewer));

                // Replacing the whole Settings object takes effect. The old object's later edits
                // are then ignored, which the last assertion checks.
                viewer.Settings = new MarkdownStyleSettings { BodyFontSize = "18px" };
                Assert.Contains("font-size: 18px", Page(viewer));
                settings.H1Color = "#B3261E";
                Assert.DoesNotContain("#B3261E", Page(viewer));
            });
        }

        [Fact]
        public void TappingALinkRaisesHyperlinkClickedWhichMayCancelIt()
        {
            OnUiThread(() =>
            {
                var (_, _, viewer) = Answered();
                var web = HostWebView.Of(WebViewOf(viewer));
                var clicked = new List<string>();
                var navigated = new List<string>();
                var cancel = false;
                // The handler reads cancel when it runs, so the first link goes through and the
                // second is cancelled.
                viewer.HyperlinkClicked += (sender, e) =>
                {
                    clicked.Add(e.Url);
                    e.Cancel = cancel;
                };
                WebViewOf(viewer).Navigated += (sender, e) => navigated.Add(e.Url);

                web.Navigate("https://example.com/guide");
                cancel = true;
                web.Navigate("https://example.com/other");
                web.Navigate("about:blank");
                web.Navigate("app://contentheight/90");

                Assert.Equal(new[] { "https://example.com/guide", "https://example.com/other" }, clicked);
                // The cancelled link never reaches Navigated, and neither does the height message,
                // while about:blank does.
                Assert.Equal(new[] { "https://example.com/guide", "about:blank" }, navigated);
            });
        }

        [Fact]
        public void MermaidBlocksBecomeDiagramsAndFilesAreRead()
        {
            OnUiThread(() =>
            {
                // A bare viewer, outside the sample, shows that Source alone drives the rendering.
                var viewer = new SfMarkdownViewer();

                viewer.Source = "```mermaid\ngraph TD; A-->B;\n```\n\n```js\nlet a;\n```";
                // A mermaid fence becomes a div with its arrow escaped, while other languages stay
                // code blocks; the page then loads the Mermaid script.
                Assert.Contains("<div class=\"mermaid\">graph TD; A--&gt;B;</div>", Page(viewer));
                Assert.Contains("<pre><code class=\"language-js\">let a;", Page(viewer));
                Assert.Contains("mermaid.min.js", Page(viewer));

                // The temp file gets a unique name, and it is deleted right after Source is set,
                // so the page must already have read it by then.
                var file = Path.Combine(Path.GetTempPath(), $"markdown-{Guid.NewGuid()}.md");
                File.WriteAllText(file, "## From a file");
                viewer.Source = file;
                File.Delete(file);
                Assert.Contains("<h2>From a file</h2>", Page(viewer));
                // With no mermaid block in the new content, the Mermaid script is left out of the
                // page.
                Assert.DoesNotContain("mermaid.min.js", Page(viewer));
            });
        }
    }
}
