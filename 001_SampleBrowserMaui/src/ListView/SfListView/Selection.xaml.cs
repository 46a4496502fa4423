namespace SampleBrowser.Maui.ListView.SfListView
{
    public partial class Selection
    {
        /// <summary>
        /// The markup sets the page's binding context to a new ListViewSelectionViewModel; this
        /// constructor only loads the XAML.
        /// </summary>
        public Selection()
        {
            InitializeComponent();           
        }
    }
}
