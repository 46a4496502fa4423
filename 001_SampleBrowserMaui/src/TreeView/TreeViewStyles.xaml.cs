/*
 * Code-behind that builds a resource dictionary from its paired XAML.
 */
namespace SampleBrowser.Maui.TreeView
{
    public partial class TreeViewStyles : ResourceDictionary
    {
        public TreeViewStyles()
        {
            // Loads the XAML resources; without this call the dictionary stays empty.
            this.InitializeComponent();
        }
    }
}
