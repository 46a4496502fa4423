using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.TreeView.SfTreeView
{
    /// <summary>
    /// Represents a collection of checkboxes within a tree view.
    /// </summary>
    public partial class Checkboxes : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Checkboxes"/> class.
        /// </summary>
        public Checkboxes()
        {
            // Loads the XAML, which creates the FileManagerViewModel binding context and the tree
            // bound to its Folders.
            InitializeComponent();
        }
    }
}
