namespace SampleBrowser.Maui.Base.Resources
{
    /// <summary>
    /// The app's colours and styles, merged into the app's resources.
    /// </summary>
    public partial class AppResources : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AppResources"/> class.
        /// </summary>
        public AppResources()
        {
            InitializeComponent();
        }
    }
}
