// Stand-in for the device platform's web view renderer. There is no browser engine here: it shows
// no page and runs no script. It keeps the scripts that the app asks a web view to run, in order,
// and answers each with what the page was given to answer for it (null, as a page that gives
// nothing back, otherwise); a navigation of the page, by which a page also posts messages to the
// app, is delivered to the web view's Navigating and Navigated events.
using System.Runtime.CompilerServices;
using System.Text;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// The platform side of one web view.
    /// </summary>
    public sealed class HostWebView
    {
        private const string EvalPrefix = "try{eval('";
        private const string EvalSuffix = "')}catch(e){'null'};";

        private static readonly ConditionalWeakTable<WebView, HostWebView> Views = new();

        private readonly WebView webView;
        private readonly List<string> scripts = new();
        private readonly Dictionary<string, string?> answers = new();

        private HostWebView(WebView webView)
        {
            this.webView = webView;
            var controller = (IWebViewController)webView;
            controller.EvalRequested += (sender, e) => this.Run(e.Script);
            controller.EvaluateJavaScriptRequested += script => Task.FromResult(this.Run(Unwrap(script))!);
        }

        /// <summary>
        /// Gets the scripts that the app asked the web view to run, in order.
        /// </summary>
        public IReadOnlyList<string> Scripts
        {
            get
            {
                lock (this.scripts)
                {
                    return this.scripts.ToList();
                }
            }
        }

        /// <summary>
        /// Gets the platform side of a web view, joining it to the web view the first time.
        /// </summary>
        /// <param name="webView">The web view.</param>
        /// <returns>Its platform side.</returns>
        public static HostWebView Of(WebView webView) => Views.GetValue(webView, view => new HostWebView(view));

        /// <summary>
        /// Sets what the page answers, from now on, when the app runs a script.
        /// </summary>
        /// <param name="script">The script, as the app runs it.</param>
        /// <param name="result">The page's answer.</param>
        public void Answer(string script, string? result)
        {
            lock (this.scripts)
            {
                this.answers[script] = result;
            }
        }

        /// <summary>
        /// Navigates the page to an address, as a link or a script of the page does; the app may
        /// cancel the navigation in its Navigating event.
        /// </summary>
        /// <param name="url">The address.</param>
        public void Navigate(string url)
        {
            var controller = (IWebViewController)this.webView;
            var source = new UrlWebViewSource { Url = url };
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, source, url);
            controller.SendNavigating(navigating);
            if (!navigating.Cancel)
            {
                controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, WebNavigationResult.Success));
            }
        }

        /// <summary>
        /// Joins each web view that is added to the app to its platform side.
        /// </summary>
        /// <param name="sender">The app.</param>
        /// <param name="e">The element added.</param>
        internal static void OnDescendantAdded(object? sender, ElementEventArgs e)
        {
            if (e.Element is WebView webView)
            {
                Of(webView);
            }
        }

        private string? Run(string script)
        {
            lock (this.scripts)
            {
                this.scripts.Add(script);
                return this.answers.TryGetValue(script, out var result) ? result : null;
            }
        }

        // On a Windows device the web view hands scripts over as eval('...'), escaped as a
        // single-quoted string.
        private static string Unwrap(string script)
        {
            if (!script.StartsWith(EvalPrefix, StringComparison.Ordinal) || !script.EndsWith(EvalSuffix, StringComparison.Ordinal))
            {
                return script;
            }

            var escaped = script.Substring(EvalPrefix.Length, script.Length - EvalPrefix.Length - EvalSuffix.Length);
            var text = new StringBuilder(escaped.Length);
            for (var index = 0; index < escaped.Length; index++)
            {
                if (escaped[index] != '\\' || index + 1 == escaped.Length)
                {
                    text.Append(escaped[index]);
                    continue;
                }

                var next = escaped[++index];
                if (next == 'u' && index + 4 < escaped.Length)
                {
                    text.Append((char)Convert.ToInt32(escaped.Substring(index + 1, 4), 16));
                    index += 4;
                }
                else
                {
                    text.Append(next switch { 'n' => '\n', 'r' => '\r', _ => next });
                }
            }

            return text.ToString();
        }
    }
}
