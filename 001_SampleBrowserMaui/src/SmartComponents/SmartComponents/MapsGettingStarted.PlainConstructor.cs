using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// Represents a page for getting started with Syncfusion Maps.
    /// </summary>
    public partial class MapsGettingStarted : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapsGettingStarted"/> class.
        /// </summary>
        public MapsGettingStarted()
        {
            // Loads the XAML, creating the named map, search box and busy indicator and attaching
            // the search behavior; run this before using them.
            this.InitializeComponent();
        }
    }
}
