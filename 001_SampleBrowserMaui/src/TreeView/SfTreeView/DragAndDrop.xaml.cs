/*
 * Code-behind for a sample page whose constructor only loads its XAML layout.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.TreeView.SfTreeView
{
    public partial class DragAndDrop : SampleView
    {
        public DragAndDrop()
        {
            InitializeComponent();
        }
    }
}
