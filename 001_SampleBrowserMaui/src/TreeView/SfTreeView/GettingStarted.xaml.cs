/*
 * Code-behind for a sample page whose content is built by InitializeComponent from its XAML
 * markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.TreeView;
using Syncfusion.TreeView.Engine;

namespace SampleBrowser.Maui.TreeView.SfTreeView
{
    public partial class GettingStarted : SampleView
    {
        public GettingStarted()
        {
            InitializeComponent();
        }
    }
}
