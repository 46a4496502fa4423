/*
 * Code-behind for a ContentView whose layout is loaded from XAML.
 */
namespace SampleBrowser.Maui.TreeView
{
    public partial class GettingStartedDataTemplate : ContentView
    {
        public GettingStartedDataTemplate()
        {
            InitializeComponent();
        }
    }
}
