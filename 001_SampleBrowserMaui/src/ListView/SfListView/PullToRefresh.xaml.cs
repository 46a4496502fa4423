/*
 * Sample view whose content and behaviour come entirely from its XAML, loaded once in the
 * constructor.
 */
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.PullToRefresh;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.ListView.SfListView
{
    public partial class PullToRefresh : Base.SampleView
    {
        public PullToRefresh()
        {
            this.InitializeComponent();
        }
    }
}
