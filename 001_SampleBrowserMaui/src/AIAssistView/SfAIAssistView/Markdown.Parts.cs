using System.Globalization;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.MarkdownViewer;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    /// <summary>
    /// The conversation of the Markdown sample: the getting started conversation, with topics
    /// whose answers are written in Markdown (headings, lists, tables and code).
    /// </summary>
    public class MarkdownViewModel : GettingStartedViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MarkdownViewModel"/> class.
        /// </summary>
        public MarkdownViewModel()
        {
            this.HeaderInfoCollection.Clear();
            this.HeaderInfoCollection.Add(new HeaderInfo { HeaderMessage = "Compare MAUI and Xamarin.Forms in a table" });
            this.HeaderInfoCollection.Add(new HeaderInfo { HeaderMessage = "List the steps to bake bread" });
            this.HeaderInfoCollection.Add(new HeaderInfo { HeaderMessage = "Show a C# example of a record" });
        }
    }

    /// <summary>
    /// Keeps the Markdown sample's header, its icon and title, in the middle of the sample while
    /// the conversation is empty, and at the top once it has begun.
    /// </summary>
    public class SfAssistViewMarkdownHeaderBehavior : SfAssistViewHeaderBehavior
    {
        /// <summary>
        /// Gets the height of the header: its padding, icon and two lines of title.
        /// </summary>
        protected override double HeaderHeight => 137;
    }

    /// <summary>
    /// Fits a response's Markdown viewer to the height of the page it shows, which the page
    /// reports by navigating to app://contentheight/HEIGHT once it is laid out.
    /// </summary>
    public class MarkdownBehavior : Behavior<SfMarkdownViewer>
    {
        private const string ContentHeightAddress = "app://contentheight/";

        private SfMarkdownViewer? viewer;

        private WebView? webView;

        /// <summary>
        /// Follows the viewer's page when the behavior is attached.
        /// </summary>
        /// <param name="bindable">The Markdown viewer.</param>
        protected override void OnAttachedTo(SfMarkdownViewer bindable)
        {
            this.viewer = bindable;
            this.webView = bindable.Children.OfType<WebView>().FirstOrDefault();
            if (this.webView != null)
            {
                this.webView.Navigating += this.OnNavigating;
            }

            base.OnAttachedTo(bindable);
        }

        /// <summary>
        /// Stops following the viewer's page when the behavior is detached.
        /// </summary>
        /// <param name="bindable">The Markdown viewer.</param>
        protected override void OnDetachingFrom(SfMarkdownViewer bindable)
        {
            if (this.webView != null)
            {
                this.webView.Navigating -= this.OnNavigating;
            }

            this.webView = null;
            this.viewer = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnNavigating(object? sender, WebNavigatingEventArgs e)
        {
            if (this.viewer != null && e.Url.StartsWith(ContentHeightAddress, StringComparison.Ordinal)
                && double.TryParse(e.Url.Substring(ContentHeightAddress.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out var height))
            {
                this.viewer.HeightRequest = height;
            }
        }
    }

    /// <summary>
    /// The style rules of the responses' Markdown viewers in the light and dark themes, on the
    /// responses' background.
    /// </summary>
    public class MarkdownStyleResources : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MarkdownStyleResources"/> class.
        /// </summary>
        public MarkdownStyleResources()
        {
            this.Add("DefaultLightStyle", @"
                body { background: #FFFBFE; color: #1C1B1F; }
                pre, code { background: #F7F2FB; }");
            this.Add("DefaultDarkStyle", @"
                body { background: #1C1B1F; color: #E6E1E5; }
                h1, h2, h3, h4, h5, h6 { color: #E6E1E5; }
                a { color: #D0BCFF; }
                th, td { border: 1px solid #49454F; }
                th { color: #E6E1E5; }
                td { color: #E6E1E5; }
                pre { background: #2B2930; }
                code { background: #2B2930; }");
        }
    }
}
