namespace SampleBrowser.Maui
{
    /// <summary>
    /// A page that shows one root view, which a sample may replace by another layout of itself
    /// (the card sample does so on a phone that is not held upright).
    /// </summary>
    public class ContainerPage : ContentPage
    {
        /// <summary>
        /// Gets or sets the view that the page shows.
        /// </summary>
        public View RootPage
        {
            get => Content;
            set => Content = value;
        }
    }
}
