namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// Represents a SfListView sample illustrating the GridLayout behavior configuration.
    /// </summary>
    public partial class GridLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridLayout"/> class.
        /// </summary>
        public GridLayout()
        {
            // Builds the XAML tree, creating the view model, list view and attached behavior.
            this.InitializeComponent();
        }
    }
}
