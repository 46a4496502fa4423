// Stand-in for Syncfusion.Office.Markdown: converts Markdown text to HTML through Markdig, with
// the GitHub-flavoured tables, strikethrough, task lists and bare links.
using Markdig;

namespace Syncfusion.Office.Markdown
{
    /// <summary>
    /// Converts Markdown text to HTML.
    /// </summary>
    public class MarkdownToHtmlConverter
    {
        private static readonly MarkdownPipeline Pipeline = new MarkdownPipelineBuilder()
            .UsePipeTables()
            .UseEmphasisExtras()
            .UseTaskLists()
            .UseAutoLinks()
            .Build();

        /// <summary>
        /// Converts Markdown text to HTML.
        /// </summary>
        /// <param name="markdown">The Markdown text.</param>
        /// <returns>The HTML of its blocks, without a page around them.</returns>
        public string ToHtml(string markdown)
        {
            return Markdig.Markdown.ToHtml(markdown, Pipeline);
        }
    }
}
