/*
 * Code-behind for a sample page whose constructor builds its XAML-declared controls.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.TreeView;

namespace SampleBrowser.Maui.TreeView.SfTreeView
{
    public partial class LoadOnDemand : SampleView
    {
        public LoadOnDemand()
        {
            // Must run first; until then, controls named in the XAML are null.
            InitializeComponent();
        }
    }
}
