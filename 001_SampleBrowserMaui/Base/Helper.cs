namespace SampleBrowser.Maui.Base
{
    /// <summary>
    /// Helpers that samples share.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Gets the path by which an image of the samples is loaded, from its file name.
        /// </summary>
        /// <param name="imageName">The image's file name, such as "Icon.png".</param>
        /// <returns>The image's path, which an <see cref="Image"/> source accepts.</returns>
        public static string GetSampleResourceImagePath(string imageName)
        {
            return imageName;
        }
    }
}
