/*
 * Code-behind for a sample view whose whole interface is declared in compiled XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.TreeView;
using static Syncfusion.TreeView.Engine.TreeViewNode;

namespace SampleBrowser.Maui.TreeView.SfTreeView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnBoundMode : SampleView
    {
        public UnBoundMode()
        {
            // Builds the XAML-declared controls, which stay unset until this call runs.
            InitializeComponent();
        }
    }
}
