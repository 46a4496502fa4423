/*
 * Code-behind for the load-more list sample page; its constructor only builds the page's
 * XAML-defined components.
 */
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Resources;
using SampleBrowser.Maui.ListView.SfListView;

namespace SampleBrowser.Maui.ListView.SfListView
{
    public partial class LoadMore : SampleView
    {
        public LoadMore()
        {
            this.InitializeComponent();
        }
    }
}
