using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Media;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// SfListView View need to initialize items.
    /// </summary>
    internal sealed class HyperLinkDetailsViewFrame : SfBorder
    {
        /// <summary>
        /// Label for the hyperlink title.
        /// </summary>
        private HyperlinkTitleLabel? hyperlinkTitleLabel;

        /// <summary>
        /// Label for the hyperlink content.
        /// </summary>
        private HyperlinkContentLabel? hyperlinkContentLabel;

        /// <summary>
        /// To described about Hyperlink in assit view.
        /// </summary>
        private SfImage? hyperlinkImage;

        /// <summary>
        /// Describes about assist view.
        /// </summary>
        private SfAIAssistView? assistView;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="HyperLinkDetailsViewFrame"/> class.
        /// </summary>
        public HyperLinkDetailsViewFrame()
        {
            // The child views are built once here, so the label and image fields are non-null from
            // construction on. The null-forgiving uses below rely on this.
            InitializeHyperLinkDetailsViewFrame();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get the metatag details from HTML.
        /// </summary>
        /// <param name="e">The hyperlink item whose metatag details are loaded.</param>
        /// <returns>Returns the async task.</returns>
        internal async Task GetMetaTagValuesAsync(AssistHyperlinkItem e)
        {
            // Every failure path hides the whole preview, whether a non-success status or any
            // exception. The exception cases include network errors and an og:image value that is
            // not an absolute URI.
            try
            {
                using HttpClient httpClient = new HttpClient();

                // Send the request and await the response
                var response = await httpClient.GetAsync(e.Url);

                if (response.IsSuccessStatusCode)
                {
                    // Read the response as a string
                    var responseFromServer = await response.Content.ReadAsStringAsync();
                    // Parsing runs on the thread pool, and each await resumes before the next
                    // label is set. The title must be assigned before GetDescription runs, because
                    // the description falls back to the title label's current text.
                    hyperlinkTitleLabel!.Text = await Task.Run(() => GetLinkTitle(responseFromServer));
                    hyperlinkContentLabel!.Text = await Task.Run(() => GetDescription(responseFromServer));
                    hyperlinkImage!.Source = await Task.Run(() => GetLinkImage(responseFromServer));
                    // The title label holds null only when neither the page nor an earlier
                    // assignment supplied a title. In that case the preview is hidden instead of
                    // showing an empty card.
                    if (hyperlinkTitleLabel.Text == null)
                    {
                        HideLinkDetails(e);
                    }

                    // A missing image hides only the image cell. The title and description still
                    // show.
                    if (hyperlinkImage.Source == null)
                    {
                        HideLinkImage(e);
                    }
                }
                else
                {
                    // Handle error case
                    HideLinkDetails(e);
                    // This path hides the preview and writes the status to the console. It does
                    // not throw.
                    Console.WriteLine($"HTTP request failed with status code: {response.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after hiding, so a failed fetch never reaches the
                // caller.
                HideLinkDetails(e);
            }
        }

        /// <summary>
        ///  Changes the color of Title
        /// </summary>
        /// <param name="e">The assist view that provides the style.</param>
        internal void SetHyperlinkContentStyle(SfAIAssistView e)
        {
            // The assist view is kept for later use by HideLinkDetails and HideLinkImage to
            // refresh the list row. If this method has not been called before the fetch finishes,
            // hiding still clears visibility but no row refresh happens.
            assistView = e;
            if (hyperlinkTitleLabel != null)
            {
                // The bindings point at AssistStyle, so a later style change recolors existing
                // previews without a rebuild.
                hyperlinkTitleLabel.SetBinding(
                   Label.TextColorProperty,
               BindingHelper.CreateBinding<AssistStyle, Color>(
                   path: AssistStyle.AssistViewHyperlinkMetaTitleTextColorProperty.PropertyName,
                    converter: style => style.AssistViewHyperlinkMetaTitleTextColor,
                    source: assistView.AssistStyle,
                    mode: Microsoft.Maui.Controls.BindingMode.Default));
            }

            if (hyperlinkContentLabel != null)
            {
                hyperlinkContentLabel.SetBinding(
                   Label.TextColorProperty,
               BindingHelper.CreateBinding<AssistStyle, Color>(
                   path: AssistStyle.AssistViewHyperlinkDescriptionTextColorProperty.PropertyName,
                    converter: style => style.AssistViewHyperlinkDescriptionTextColor,
                    source: assistView.AssistStyle,
                    mode: Microsoft.Maui.Controls.BindingMode.Default));
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Initialize the hyperlink details view.
        /// </summary>
        private void InitializeHyperLinkDetailsViewFrame()
        {
            // Height 74 leaves 8 on top and bottom around the 58-high image. Column width 58
            // matches the image's WidthRequest.
            Stroke = Colors.Transparent;
            HeightRequest = 74;
            StrokeShape = new RoundRectangle { CornerRadius = 4 };
            SfGrid hyperlink = new SfGrid() { ColumnSpacing = 8, VerticalOptions = LayoutOptions.Center, Padding = new Thickness(8, 0, 8, 0) };
            hyperlink.ColumnDefinitions.Add(new ColumnDefinition() { Width = 58 });
            hyperlink.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
            SfBorder imageFrame = new SfBorder
            {
                Stroke = Colors.Transparent,
                StrokeShape = new RoundRectangle { CornerRadius = 4 }
            };
            // Fill stretches any image to exactly 58 x 58 and ignores its aspect ratio.
            hyperlinkImage = new SfImage { Aspect = Aspect.Fill, HeightRequest = 58, WidthRequest = 58 };
            imageFrame.Content = hyperlinkImage;
            SfGrid metaTag = new SfGrid() { RowSpacing = 2, VerticalOptions = LayoutOptions.Center };
            // The title row sizes to its text, and the description takes the remaining height.
            metaTag.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            metaTag.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            hyperlinkTitleLabel = new HyperlinkTitleLabel();
            hyperlinkContentLabel = new HyperlinkContentLabel();
            metaTag.Add(hyperlinkTitleLabel, 0, 0);
            metaTag.Add(hyperlinkContentLabel, 0, 1);
            hyperlink.Add(imageFrame, 0, 0);
            hyperlink.Add(metaTag, 1, 0);
            Content = hyperlink;
        }

        /// <summary>
        /// Hides Link Details
        /// </summary>
        /// <param name="e">Parameter that contains hyperlink item.</param>
        private void HideLinkDetails(AssistHyperlinkItem e)
        {
            // Hiding changes the row's height, so the list row is refreshed to re-measure it. Each
            // link in the chain is checked because the chat and list view may not exist yet.
            IsVisible = false;
            if (assistView != null && assistView.AssistViewChat is not null && assistView.AssistViewChat.ChatListView is not null && assistView.AssistViewChat.ChatListView.DataSource is not null)
            {
                var index = assistView.AssistViewChat.ChatListView.DataSource.DisplayItems.IndexOf(e);
                assistView.AssistViewChat.ChatListView.RefreshItem(index, index);
            }
        }

        /// <summary>
        /// Hides Link Image
        /// </summary>
        /// <param name="e">Parameter that contains hyperlink item.</param>
        private void HideLinkImage(AssistHyperlinkItem e)
        {
            if (assistView != null)
            {
                // Unlike HideLinkDetails, this method uses the null-forgiving operator on
                // AssistViewChat and ChatListView, so both must exist once assistView is set.
                var dataSource = assistView.AssistViewChat!.ChatListView!.DataSource;
                if (hyperlinkImage != null && dataSource != null)
                {
                    hyperlinkImage.IsVisible = false;
                    var index = dataSource.DisplayItems.IndexOf(e);
                    assistView.AssistViewChat.ChatListView!.RefreshItem(index, index);
                }
            }
        }

        /// <summary>
        /// Get the description as a proper string from HTML string to LinkContentLabel.
        /// </summary>
        /// <param name="input">raw html</param>
        /// <returns>The html content description </returns>
        private string GetDescription(string input)
        {
            // This matches only double-quoted attributes with name/property placed before content,
            // in that order. Group 2 is the content value, returned raw without HTML entity
            // decoding.
            Regex regex = new Regex("<meta (?:name|property)=\"(description|og:description)\" content=\"(.*?)\"", RegexOptions.IgnoreCase);
            var match = regex.Match(input);
            if (match.Success)
            {
                return match.Groups[2].Value;
            }

            // When there is no description meta tag, the title text set just before is repeated as
            // the description.
            return hyperlinkTitleLabel!.Text!;
        }

        /// <summary>
        /// Get the html title as a proper string from HTML string to LinkTitleLabel.
        /// </summary>
        /// <param name="input">raw html</param>
        /// <returns>The hyperlink title.</returns>
        private string GetLinkTitle(string input)
        {
            // Singleline lets the title span line breaks. The lazy match stops at the first
            // closing tag. For "<title>A\nB</title>" it returns "A\nB".
            Regex regex = new Regex(@"<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var match = regex.Match(input);
            if (match.Success)
            {
                return match.Groups[1].Value;
            }

            // With no <title> found, the label's existing text is returned. That is null on a
            // first load, which makes the caller hide the preview.
            hyperlinkTitleLabel!.IsVisible = true;
            return hyperlinkTitleLabel.Text!;
        }

        /// <summary>
        /// Get the link image from html
        /// </summary>
        /// <param name="input">raw html</param>
        /// <returns>The imagesource from url.</returns>
        private Microsoft.Maui.Controls.ImageSource GetLinkImage(string input)
        {
            Regex regex = new Regex("<meta property=\"og:image\".*? content=\"(.*?)\"", RegexOptions.IgnoreCase);
            var match = regex.Match(input);
            if (match.Success)
            {
                // The Uri constructor throws on a relative or malformed value. The caller's catch
                // then hides the whole preview.
                return Microsoft.Maui.Controls.ImageSource.FromUri(new Uri(match.Groups[1].Value));
            }

            // Null here tells the caller to hide only the image.
            return null!;
        }
        #endregion
    }
}
