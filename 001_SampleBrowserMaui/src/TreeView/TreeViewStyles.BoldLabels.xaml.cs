/*
 * Code-behind for a resource dictionary whose styles are loaded from XAML.
 */
namespace SampleBrowser.Maui.TreeView
{
    public partial class TreeViewStyles : ResourceDictionary
    {
        public TreeViewStyles()
        {
            InitializeComponent();
        }
    }
}
