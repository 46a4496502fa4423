using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// Helpers of the list view samples' converters.
    /// </summary>
    public static class ValueConverterHelper
    {
        /// <summary>
        /// Gets the path in the app package of an image of the samples, from its file name.
        /// </summary>
        /// <param name="source">The image's file name.</param>
        /// <returns>The image's path.</returns>
        public static string GetResourcePath(string source) => Helper.GetSampleResourceImagePath(source);
    }
}
